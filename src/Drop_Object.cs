using UnityEngine;

public class Drop_Object : MonoBehaviour 
{
	public Transform
		Object_Ps;
	// Use this for initialization
	void OnEnable () 
	{
		// Snaps to Object_Ps once per enable, not continuously.
		transform.position = Object_Ps.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
