/*
 * After waitTime seconds from each enable, it either destroys this object or just deactivates it,
 * so it can be enabled and timed again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisableMe : MonoBehaviour {

	public float
		waitTime;
	public bool
		_destroy;

	void OnEnable () 
	{
		StartCoroutine (_wait ());
	}
	
	IEnumerator _wait()
	{
		yield return new WaitForSeconds (waitTime);
		if (_destroy) {
			Destroy (this.gameObject);
		} else {
			gameObject.SetActive (false);
		}
	}
}
