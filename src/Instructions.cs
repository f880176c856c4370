/*
 * On each enable it takes Story from UC.GM and plays it as typed lines, moved on by Next or
 * Return. After the last line, WinTrigger only completes the level. Otherwise it swaps the
 * objects, can invoke the game start event, and disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Instructions : MonoBehaviour 
{
	public UIController
		UC;

	string[]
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

	public bool
		WinTrigger;

	public bool
		invokeGameStart;

	void OnEnable () 
	{
		Story = UC.GM.Story;
		CurrentIndex = 0;
		for (int i = 0; i < ObjectToActivate.Length; i++) 
		{
			// Null entries in either list are skipped.
			if (ObjectToActivate [i] != null) {
				ObjectToActivate [i].SetActive (false);

			}
		}
		Btn_Next ();

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Return) && transform.parent.parent.gameObject.activeInHierarchy)
		{
			Btn_Next();
		}
	}
	IEnumerator PlayText()
	{
		string Current = Story [CurrentIndex];
		// Counting up before typing lets Btn_Next move to the next line even while this one is
		// still being typed.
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
			StopCoroutine ("PlayText");
			txt.text = string.Empty;
			StartCoroutine ("PlayText");
		} 
		else 
		{
			// With WinTrigger set, nothing is swapped and the panel stays active, so each further
			// press sets Level_Complete again.
			if (WinTrigger) 
			{
				GameManager.Level_Complete = true;

			} 
			else 
			{
				for (int i = 0; i < ObjectToActivate.Length; i++) 
				{
					if (ObjectToActivate [i] != null) {
						ObjectToActivate [i].SetActive (true);

					}
				}

				for (int i = 0; i < ObjectToDeActivate.Length; i++) 
				{
					if (ObjectToDeActivate [i] != null) {
						ObjectToDeActivate [i].SetActive (false);

					}
				}
				if (invokeGameStart) {
					GameManager.GM.GameStartEvent.Invoke ();
				}

				gameObject.SetActive (false);
			}
		}
	}
}
