/*
 * Steps through Story lines with a typing effect, moved on by the Next button or Return. After the
 * last line it swaps the objects, shows Objective in Current_Text and disables itself. It also
 * completes the level when WinTrigger is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class In_Game_Instructions : MonoBehaviour
{
	public string[]
		Story;

	public Text
		txt;

	public GameObject
		NextBtn;

	int
		CurrentIndex;

	public GameObject[]
		ObjectToActivate;

	public GameObject[]
		ObjectToDeActivate;

	public string
		Objective;

	public Text
		Current_Text;

	public bool
		WinTrigger;

	void OnEnable ()
	{
		Current_Text.text = string.Empty;
		CurrentIndex = 0;

		for (int i = 0; i < ObjectToActivate.Length; i++) 
		{
			// Targets are hidden on enable, so they appear only after every line has been read.
			ObjectToActivate [i].SetActive (false);
		}
		Btn_Next ();

	}
	void Update () 
	{
		// Return counts only while the grandparent is active in the hierarchy.
		if(Input.GetKeyDown(KeyCode.Return) && transform.parent.parent.gameObject.activeInHierarchy)
		{
			Btn_Next();
		}
	}

	IEnumerator PlayText()
	{
		string Current = Story [CurrentIndex];
		// The index moves on before typing starts, so Btn_Next already sees the next line as
		// pending while this one is still typing.
		CurrentIndex++;
		foreach (char nam in Current)
		{
			txt.text += nam;
			yield return new WaitForSeconds (0.05f);
        }
        NextBtn.SetActive (true);
    }

	public void Btn_Next()
	{
       
        if (CurrentIndex < Story.Length) 
		{
			// Stopping first lets a press during typing skip straight to the next line.
			StopCoroutine ("PlayText");
			txt.text = string.Empty;
			StartCoroutine ("PlayText");
		} 
		else 
		{
			if (WinTrigger) 
			{
				for (int i = 0; i < ObjectToActivate.Length; i++) 
				{
					ObjectToActivate [i].SetActive (true);
				}

				for (int i = 0; i < ObjectToDeActivate.Length; i++) 
				{
					ObjectToDeActivate [i].SetActive (false);
				}

				Current_Text.text = Objective;
				GameManager.Level_Complete = true;
				gameObject.SetActive (false);
			} 
			else 
			{
				for (int i = 0; i < ObjectToActivate.Length; i++) 
				{
					ObjectToActivate [i].SetActive (true);
				}

				for (int i = 0; i < ObjectToDeActivate.Length; i++) 
				{
					ObjectToDeActivate [i].SetActive (false);
				}

				Current_Text.text = Objective;

				gameObject.SetActive (false);
			}
		}
	}
}
