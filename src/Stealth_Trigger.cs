/*
 * Shows the stealth button and, unless HideText is set, the sneak prompt when a crouching player
 * enters. An upright entry shows nothing, even if the player crouches later inside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stealth_Trigger : MonoBehaviour 
{
	public bool
		isFirstLevel;

	public bool
		HideText;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			if (GameManager.IsCrouch) {
				// In Level_2 with isFirstLevel set, it also freezes movement and focuses the
				// stealth button.
				if (SceneManager.GetActiveScene().name == "Level_2" && isFirstLevel) 
				{
					GameManager.AllowMovement = false;
					GameManager.ChangeFoucs (GameManager.UC.Btn_Stealth);
				}
				if (HideText) {
					
				} else {
					GameManager.Txt_Sneak (true);	
				}

				GameManager.StealthButton (true);
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			// Prompts are hidden on exit, crouching or not.
			GameManager.Txt_Sneak (false);
			GameManager.StealthButton (false);

		}
	}
}
