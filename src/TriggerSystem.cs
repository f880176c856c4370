using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Utility;

/// <summary>
/// Reacts to objects with either tag; leaving Tag_2 empty only matches untagged-string compare, so
/// set both deliberately.
/// </summary>
public class TriggerSystem : MonoBehaviour {

	public GameObject[] ObjectsToActivate; // Objects to activate after a trigger
	public GameObject[] ObjectsToDeactivate; // Objects to turn it off after a trigger
	public string Tag; // Collider tag
	public string Tag_2; // second unrequired Collider tag

	public CustomEvents TriggerEnterEvent; // USG event
	public CustomEvents TriggerExitEvent; // USG event
	public bool StopPlayerMovement; // stop allow movement
	public bool isDropDestination; // drop location
	public bool Use_Fade; // calls upon Fade script

	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == Tag || col.gameObject.tag == Tag_2) { // if the collider has one of this tags 1 & 2

			if (Use_Fade) { // if the trigger is set to use Fade
				
				// With Use_Fade the Fade_ script does the activation, presumably timed to the
				// fade, instead of this loop.
				GameManager.Fade_Script.Fade_Func(ObjectsToActivate, ObjectsToDeactivate); // Fadefunction in this context takes a array function of game objects to activate and deactivate. 

				TriggerEnterEvent.Invoke(); // UGS enter trigger event
				
			} else { // if the trigger doesn't use Fade
				
				// you dont need fade function

				for (int A = 0; A < ObjectsToActivate.Length; A++) { // turn on the objects needed
					
					ObjectsToActivate [A].SetActive (true);
					
				}
				for (int D = 0; D < ObjectsToDeactivate.Length; D++) { // turn off the objects needed
					
					ObjectsToDeactivate [D].SetActive (false);
					
				}

				TriggerEnterEvent.Invoke(); // UGS enter trigger event

			}

			if (isDropDestination) { // if the trigger is a drop destination

				GameManager.GM.Player.GetComponent<Attack_System>().dropDestination = true; // allow dropping
			} 




			// Runs on every matching entry, so a trigger with StopPlayerMovement false re-enables
			// movement.
			GameManager.AllowMovement = !StopPlayerMovement; // stop allow movement 



		}
	}

	void OnTriggerExit(Collider col){
		
		if (col.gameObject.tag == Tag || col.gameObject.tag == Tag_2) { // if the collider has one of this tags 1 & 2
			
			
			// Exit does not undo the activated objects or movement state; only the event and drop
			// flag respond.
			TriggerExitEvent.Invoke(); // UGS exit trigger event

			if (isDropDestination) { // if the trigger is a drop destination

				GameManager.GM.Player.GetComponent<Attack_System>().dropDestination = false; // disable dropping
			} 


			

		}
	}


}
