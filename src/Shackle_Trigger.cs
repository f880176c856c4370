/*
 * While the player is inside this trigger, it shows the shackle button and, unless HideText is
 * set, the shackle prompt. Both are hidden on exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Shackle_Trigger : MonoBehaviour 
{
	public bool
		isFirstLevel;

	public bool
		HideText;

    void OnTriggerEnter(Collider col)
    {
        
        
        if (col.gameObject.tag == "Player") {
			// In Level_2 with isFirstLevel set, it freezes movement and focuses the shackle
			// button, unless the focus panel is already open.
			if (SceneManager.GetActiveScene().name == "Level_2" && !GameManager.UC.FocusPanel.activeInHierarchy && isFirstLevel) 
			{
				GameManager.AllowMovement = false;
				GameManager.ChangeFoucs (GameManager.UC.Btn_Shackle);
			}
			if (HideText) {
				
			} else {
				GameManager.Txt_Shackle (true);	
			}

			GameManager.ShackleButton (true);
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			GameManager.Txt_Shackle (false);
			GameManager.ShackleButton (false);

		}
	}
}
