using UnityEngine;

public class Get_Hit : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Receives trigger and collision messages; neither handler acts on them.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
	}

	void OnCollisionEnter(Collision col)
	{
	}
}
