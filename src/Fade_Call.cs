/*
 * On enable, it asks the shared fade to swap its object lists and, if set, replaces the task text.
 * In the last scene it also activates BombObj and destroys itself two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LHToolkit;

public class Fade_Call : MonoBehaviour 
{
	public GameObject[]
		ObjectToActivate;

	public GameObject[]
		ObjectToDeactivate;

	public bool
		IsLastScene;

	public LHContainer
		BombObj;

	public bool
		Change_Instructions;

	public string
		Text_Instruction;

	void OnEnable()
	{
		if (!IsLastScene) 
		{
			GameManager.Fade_Script.Fade_Func (ObjectToActivate, ObjectToDeactivate);
		}
		else 
		{
			GameManager.Fade_Script.Fade_Func (ObjectToActivate, ObjectToDeactivate);
			StartCoroutine ("WaitToFade");
		}
		if (Change_Instructions)
		{
			GameManager.GM.Change_Task (Text_Instruction);
			// Change_Instructions is left true, so every enable repeats the text change.
			Change_Instructions = true;
		}
	}

	IEnumerator WaitToFade()
	{
		yield return new WaitForSeconds (2f);
		BombObj.Activate ();
		Destroy (gameObject);

	}
}
