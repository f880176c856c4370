/*
 * Fails the level when the player enters this trigger, or ten seconds after Start if the game has
 * not already ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Police_Vision : MonoBehaviour
{
	void Start()
	{
		StartCoroutine("_WaitPolice");
	}

	IEnumerator _WaitPolice()
	{
		yield return new WaitForSeconds(10f);
		if (!GameManager.GameOver)
		{
			GameManager.LevelFailed_Cause = "You have missed your opportunity.";
			GameManager.Level_Failed = true;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			GameManager.LevelFailed_Cause = "You have been for doing suspicious activity.";
			GameManager.Level_Failed = true;
			// Stopping the timeout by string name works because it was started by the same name,
			// so no second failure follows.
			StopCoroutine("_WaitPolice");
		}
	}

}
