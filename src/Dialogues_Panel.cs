/*
 * Whenever it is enabled, it fades this object's Image from transparent to black over one second.
 * Then it activates _Instruction as the fade ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogues_Panel : MonoBehaviour 
{
	public GameObject
		_Instruction;


	void OnEnable () 
	{
		StartCoroutine ("FadeToBlack_Wait");

	}
	

	// Update is called once per frame
	void Update () 
	{
	
	}

	void FadeToBlack(Image blackScreen)
	{
		blackScreen.color = Color.black;
		// Alpha is set to zero first, so the fade always starts fully transparent even if the
		// panel was left black.
		blackScreen.canvasRenderer.SetAlpha(0.0f);

		blackScreen.CrossFadeAlpha(1.0f, 1.0f, false);
	}

	void FadeFromBlack(Image blackScreen)
	{
		blackScreen.color = Color.black;
		blackScreen.canvasRenderer.SetAlpha(1.0f);

		blackScreen.CrossFadeAlpha(0.0f, 1.0f, false);
	}

	IEnumerator FadeToBlack_Wait()
	{
		FadeToBlack(gameObject.GetComponent<Image>());
		yield return new WaitForSeconds (1f);
		_Instruction.SetActive (true);
	}
}
