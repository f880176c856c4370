/*
 * Types each Story line into txt one character every 0.05 seconds. Between lines it pauses one
 * second and clears the text. After the last line it swaps the listed objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneStory : MonoBehaviour 
{
	public string[]
		Story;

	public Text
		txt;

	/// <summary>
	/// CurrentIndex is kept across enables, so enabling again resumes at the next line that has not
	/// played.
	/// </summary>
	int
		CurrentIndex;

	public GameObject[]
		ObjectsToActivate;

	public GameObject[]
		ObjectsToDeActivate;

	void OnEnable()
	{
		StartCoroutine ("PlayText");
	}
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator PlayText()
	{
		string Current = Story [CurrentIndex];
		foreach (char nam in Current)
		{
			txt.text += nam;
			yield return new WaitForSeconds (0.05f);
		}

		CurrentIndex++;
		if (CurrentIndex < Story.Length) 
		{
			yield return new WaitForSeconds (1f);
			txt.text = string.Empty;
			StartCoroutine ("PlayText");
		} 
		else 
		{
			for (int i = 0; i < ObjectsToActivate.Length; i++) 
			{
				ObjectsToActivate[i].SetActive (true);
			}
			for (int i = 0; i < ObjectsToDeActivate.Length; i++) 
			{
				ObjectsToDeActivate[i].SetActive (false);
			}

		}
	}
}
