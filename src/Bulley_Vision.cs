/*
 * Gives the player three seconds. If the player has entered this trigger by then, the level fails
 * for being caught; otherwise the skip button hides and the fade object shows. Entries after the
 * wait change nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Bulley_Vision : MonoBehaviour 
{
	public bool
		EnemySeen;

	public GameObject
		FadeObj;

	public GameObject
		Skip_Btn;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("_WaitYelling");
		
	}
	

	IEnumerator _WaitYelling()
	{
		yield return new WaitForSeconds (3f);
		if (EnemySeen) {
			GameManager.Level_Failed = true;
			GameManager.LevelFailed_Cause = "You have been caught stealing dumbbells";
		}
		else {
			Skip_Btn.SetActive (false);
			FadeObj.SetActive (true);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			EnemySeen = true;
		}
	}
}
