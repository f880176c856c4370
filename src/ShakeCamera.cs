/*
 * Shake starts the ShakeWait coroutine on this object's CameraShaker and logs a message.
 */
using System.Collections; using System.Collections.Generic;
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () { 
	}

	public void Shake (){
		GetComponent<CameraShaker>().StartCoroutine("ShakeWait");
		Debug.Log ("Shake here");
	}
}
