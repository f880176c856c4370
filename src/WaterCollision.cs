/*
 * Forwards each particle collision to the hit object's FireCollision, lowering that fire's health
 * by one.
 */
using System.Collections; using System.Collections.Generic;
using UnityEngine;

public class WaterCollision : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnParticleCollision(GameObject other){
		other.GetComponent<FireCollision> ().Damage ();
	} 
}
