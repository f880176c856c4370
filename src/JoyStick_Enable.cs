/*
 * Ties the first touch stick's GUI and the current player's top-down movement lock to this
 * component's enabled state.
 */
using UnityEngine;

public class JoyStick_Enable : MonoBehaviour {
	public TouchController TC;
	public GameObject TopDownController;
	void OnEnable () {
		if (TopDownController.activeInHierarchy) {
			TC.sticks [0].EnableGUI ();
			GameManager.Current_Player.GetComponent<Invector.CharacterController.vTopDownController> ().LockMovement = false;
		}
	}
	/// <summary>
	/// Locks and hides even when the top-down controller was inactive at enable time.
	/// </summary>
	void OnDisable(){
		GameManager.Current_Player.GetComponent<Invector.CharacterController.vTopDownController> ().LockMovement = true;
		TC.sticks [0].DisableGUI ();
	}
}
