/*
 * Models a fire put out by repeated hits: each Damage call lowers health by one, and at zero the
 * fire stops looping its particles, disables its collider and reports completion after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireCollision : MonoBehaviour
{
	ParticleSystem[] pp;
	public int health = 100;
	public float waitTime = 2f;
	public bool isDead = false;
	void Start () {
		
	}
	public void Damage()
	{
		// Once dead, further hits are ignored, so Dead runs only once.
		if(!isDead)
		{
			health--;
			if(health <= 0){
				Dead();
			}
		}
	}
	void Dead (){
		isDead = true;
		GetComponent<BoxCollider>().enabled = false;
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		var main = ps.main;
		main.loop = false;
		pp = GetComponentsInChildren<ParticleSystem> ();
		foreach(ParticleSystem p in pp){
			var main2 = p.main;
			main2.loop = false;
		}
		StartCoroutine (_wait ());
	}
	IEnumerator _wait (){
		yield return new WaitForSeconds (waitTime);
		GetComponent<ItemOnDead> ().ItemDone ();
	}
}
