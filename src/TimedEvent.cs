using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedEvent : MonoBehaviour {
	public float waitTime;
	public CustomEvents toDoEvent;

	/// <summary>
	/// Each enable starts a fresh wait, so re-enabling fires the event again.
	/// </summary>
	void OnEnable(){
		StartCoroutine (_wait ());
	}

	IEnumerator _wait(){
		yield return new WaitForSeconds (waitTime);
		toDoEvent.Invoke ();
	}
}
