/*
 * A component with empty Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;

public class CutSceneAnimationReverse : MonoBehaviour {


	void Start () {
	
	}

	void Update () {
	
	}
}
