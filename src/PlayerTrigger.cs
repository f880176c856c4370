/*
 * Keeps the parent's Attack_System list of enemies in range in step with Enemy-tagged colliders
 * entering and leaving this child trigger.
 */
using UnityEngine;
using System.Collections; using System.Collections.Generic;

public class PlayerTrigger : MonoBehaviour 
{
	Attack_System PlayerLook;

	void Start () 
	{
		// This object needs a parent that carries Attack_System.
		PlayerLook = transform.parent.GetComponent<Attack_System>();
	}
	
	void Update () 
	{

	}

	public void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag == "Enemy")
		{
			PlayerLook.EnemiesInRange.Add (col.gameObject);
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Enemy")
		{
			PlayerLook.EnemiesInRange.Remove (col.gameObject);
		}
	}
}
