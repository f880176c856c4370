/*
 * Each time this object is enabled, its Image fades to black over two seconds. After one second
 * the listed objects are swapped and the fade back starts. If Win is set the level is marked
 * complete, and the object disables itself two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneFade : MonoBehaviour 
{
	public GameObject[]
		ObjectToactivate;

	public GameObject[]
		ObjectToDeactivate;

	public bool
		Win;

	void OnEnable ()
	{
		StartCoroutine ("Activate");
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public IEnumerator Activate()
	{
        
        FadeToBlack (gameObject.GetComponent<Image>());
        yield return new WaitForSeconds (1f);
		for (int i = 0; i < ObjectToactivate.Length; i++) 
		{
			ObjectToactivate[i].SetActive (true);
		}

		for (int b = 0; b < ObjectToDeactivate.Length; b++)
		{
			ObjectToDeactivate[b].SetActive (false);
		}

		// The swap comes while the two-second fade to black is still running. FadeFromBlack sets
		// alpha back to full before it fades out.
		FadeFromBlack(gameObject.GetComponent<Image>());


		if (Win)
		{
			GameManager.Level_Complete = true;
		}
		yield return new WaitForSeconds (2f);
		gameObject.SetActive (false);

	}

	void FadeToBlack(Image blackScreen)
	{
		blackScreen.color = Color.black;
		blackScreen.canvasRenderer.SetAlpha(0.0f);

		blackScreen.CrossFadeAlpha(1.0f, 2.0f, false);
	}

	void FadeFromBlack(Image blackScreen)
	{
		blackScreen.color = Color.black;
		blackScreen.canvasRenderer.SetAlpha(1.0f);

		blackScreen.CrossFadeAlpha(0.0f, 2.0f, false);
	}
}
