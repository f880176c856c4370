/*
 * Five seconds after each enable, it activates every object in ObjectsToActivte and then
 * deactivates every object in ObjectsToDeactivate. An object in both lists ends up inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dumbell_Wait : MonoBehaviour 
{
	public GameObject[]
		ObjectsToActivte;

	public GameObject[]
		ObjectsToDeactivate;

	void OnEnable () 
	{
		StartCoroutine ("_Wait");

	}

	IEnumerator _Wait()
	{
		yield return new WaitForSeconds (5F);
		for (int i = 0; i < ObjectsToActivte.Length; i++) 
		{
			ObjectsToActivte [i].SetActive (true);
		}
		for (int i = 0; i < ObjectsToDeactivate.Length; i++) 
		{
			ObjectsToDeactivate [i].SetActive (false);
		}
	}
}
