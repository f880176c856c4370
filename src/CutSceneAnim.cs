using UnityEngine;

/// <summary>
/// Called by an animation event at the clip's end to switch objects on and off.
/// </summary>
public class CutSceneAnim : MonoBehaviour {


	public GameObject[] ObjectToactivate; // get object array to activate
	public GameObject[] ObjectToDeactivate; // get object array to deactivate



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	/// <summary>
	/// Activation runs before deactivation, so an object in both lists ends inactive.
	/// </summary>
	public void AnimEnd() { // end of animation

		for (int A = 0; A < ObjectToactivate.Length; A++) { // turn on all object on activate

			ObjectToactivate[A].SetActive(true);
		}
		for (int D = 0; D < ObjectToDeactivate.Length; D++) { // turn off all object on deactivate
			
			ObjectToDeactivate[D].SetActive(false);
		}


	}
	
}
