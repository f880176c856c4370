/*
 * Freezes this object's Animator by setting its speed to zero TimeToStop seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneStopAnim : MonoBehaviour 
{
	public float
		TimeToStop;
	void Start () 
	{
		StartCoroutine ("StopAnim");
	}

	void Update () 
	{
	
	}

	public IEnumerator StopAnim()
	{
		yield return new WaitForSeconds (TimeToStop);
		GetComponent<Animator>().speed = 0;
	}
}
