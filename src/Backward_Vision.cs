/*
 * Sends the parent guard into chase when a player who is not crouching stays in this trigger, and
 * hides the sneak prompts. In alarm mode it also fails the level. It reacts once.
 */
using UnityEngine;
using Invector;

public class Backward_Vision : MonoBehaviour 
{
	private v_AIController
		AIController;

	public bool
		LooseDetection;

	public GameObject
		ForwadVision;

	private bool
		Check_Player = true;
	// Use this for initialization
	void Start () 
	{
		// This object must be a child of the guard that holds the v_AIController.
		AIController = transform.parent.GetComponent<v_AIController> ();
		if (LooseDetection) {
			// Alarm guards get a zero detect distance.
			AIController.maxDetectDistance = 0;
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (Check_Player) {
			if (col.gameObject.tag == "Player" && !GameManager.IsCrouch) {
				GameManager.Txt_Sneak (false);
				GameManager.StealthButton (false);
				AIController.currentState = v_AIMotor.AIStates.Chase;
				if (LooseDetection) {
					GameManager.Level_Failed = true;
					GameManager.LevelFailed_Cause = "You been detected by the guard with the alarm.";
					LooseDetection = false;
				}
				Check_Player = false;

			}  
		}
	}
}
