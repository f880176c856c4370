/*
 * Waits WaitTime seconds after start, then sets this object's Animator float parameter EventName
 * to Value.
 */
using UnityEngine;
using System.Collections;

public class CutSceneAnimEvent : MonoBehaviour {

	public string EventName; 
	public float Value;
	public float WaitTime;




	void Start () {

		// The coroutine is started by its name string, so renaming ChangeEvent breaks this call.
		StartCoroutine ("ChangeEvent");

	}
	void Update () {
	
	}

	public IEnumerator ChangeEvent(){

		yield return new WaitForSeconds(WaitTime); // wait before change

		gameObject.GetComponent<Animator>().SetFloat(EventName, Value);

	}
}
