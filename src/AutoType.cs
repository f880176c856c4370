using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Types each story entry into txt character by character, then reports win or fail and hands off
/// to the fade object.
/// </summary>
public class AutoType : MonoBehaviour {

	public float Speed = 0.05f;
	public GameObject Fade_Obj;
	public Text txt;
	public string[] story;
	public bool winTrigger;
	public bool looseTrigger;						// for loose
	public string looseCondition;					// loose sting to show
	private bool Skip_Pressed;						// bool to check skip press
	public bool Check_Fade;							// bool to use fade or setactive false

	void Start () {
		txt.text = string.Empty;
		StartCoroutine ("PlayText");
	}

	// typer
	IEnumerator PlayText()
	{
		for (int j = 0; j <story.Length; ++j) {

			string str = story[j];

			for (int i = 0; i < str.Length; ++i) 
			{
				txt.text	+= str[i];
				// Speed is reread per character, so a skip takes effect mid-line: 0.05 s becomes
				// 0.025 s.
				yield return new WaitForSeconds (Speed);
			}

			yield return new WaitForSeconds(1);
			txt.text = string.Empty;
		}


		// Win takes precedence when both triggers are set.
		if (winTrigger) {
			// used to check winning of the game and enable corresponding UI screen
			GameManager.Level_Complete = true;
		} 
		else if(looseTrigger){
				// calling GameManager function with any loose parameter
				GameManager.GM.callLevelFail (looseCondition);
			}

		if(Fade_Obj!=null && !Check_Fade)
		Fade_Obj.SetActive(true);
		else
			this.gameObject.SetActive(false);

	}

	// button click event to skip text
	public void Btn_Skip(){
		// first check that button already press or not
		if (!Skip_Pressed) {
			// Only the first press counts, so the delay is halved once.
			Speed = Speed / 2.0f;			// if false press increase speed
			Skip_Pressed = true;			// update bool
		}
	}
}
