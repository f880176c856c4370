using UnityEngine;

/// <summary>
/// Sets its Animator speed and, on animation events, stops itself and starts other animators.
/// </summary>
public class CutSceneAnimator : MonoBehaviour {


	public Animator[] AnimToPlay; // get animator array to play
	public bool InitialAnim; // get act as normal bool
	public float AnimSpeed; // get Animation speed





	void Start () {
		
		gameObject.GetComponent<Animator> ().speed = AnimSpeed; // get Animation speed
		
	}
	
	void Update () {
	
	}

	/// <summary>
	/// With InitialAnim false the animator is turned off, freezing the object on its current pose.
	/// </summary>
	public void Initial() {  // Idle in place
		if(!InitialAnim)
		{

			gameObject.GetComponent<Animator> ().enabled = false; // disable the animator

			gameObject.GetComponent<Animator> ().speed = AnimSpeed; // get Animation speed

		}


	}
	/// <summary>
	/// Hands playback over: this animator stops and every listed animator is enabled.
	/// </summary>
	public void AnimStop() { // Idle Animation activation

		gameObject.GetComponent<Animator> ().enabled = false; // disable the idle animation

		for (int i = 0; i < AnimToPlay.Length; i++) {

			AnimToPlay[i].enabled = true; // enable the other animation

		}



	}
}
