/*
 * A shared screen fade. Fade_Func stores the two object lists and starts a coroutine. The
 * coroutine fades the Image to black, swaps the objects after one second, and fades back. Each
 * fade lasts Wait_Time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade_ : MonoBehaviour 
{
	private Image
		Screen;

	private GameObject[]
		Activate;

	private GameObject[]
		Deactivate;

	public float
		Wait_Time;
	// Use this for initialization
	void Start () 
	{
		Screen = gameObject.GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void Fade_Func(GameObject[] Act, GameObject[] DeAct)
	{
		Activate = Act;
		Deactivate = DeAct;
		StartCoroutine ("Start_Fade");
	}

	IEnumerator Start_Fade()
	{
		FadeToBlack ();
		// The swap always happens at one second, whatever Wait_Time is. With Wait_Time 2 the
		// screen is not yet fully black when the objects change.
		yield return new WaitForSeconds (1f);
		for (int i = 0; i < Activate.Length; i++) 
		{
			Activate [i].SetActive (true);
		}

		for (int i = 0; i < Deactivate.Length; i++) 
		{
			Deactivate [i].SetActive (false);
		}

        
		FadeFromBlack ();
		yield return new WaitForSeconds (Wait_Time);
	}

	void FadeToBlack()
	{
		Screen.color = Color.black;
		Screen.canvasRenderer.SetAlpha(0.0f);

		Screen.CrossFadeAlpha(1.0f, Wait_Time, false);
	}

	void FadeFromBlack()
	{
		Screen.color = Color.black;
		Screen.canvasRenderer.SetAlpha(1.0f);

		Screen.CrossFadeAlpha(0.0f, Wait_Time, false);
	}
}
