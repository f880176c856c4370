using UnityEngine;



public class Damage_Bar : MonoBehaviour 
{
	public GameObject[]
		Object_ToDeactivate;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Hides the listed objects, then fails the level as wrecked.
	/// </summary>
	void DamageFull()
	{
		for (int i = 0; i < Object_ToDeactivate.Length; i++) 
		{
			Object_ToDeactivate [i].SetActive (false);
		}
		GameManager.LevelFailed_Cause = "Your car is wrecked";
		GameManager.Level_Failed = true;
	}
}
