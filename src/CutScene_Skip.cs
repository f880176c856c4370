using UnityEngine;

public class CutScene_Skip : MonoBehaviour {

	public GameObject FadeObj;					// to force set that obj active on skip press
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Return)) {
			// Enter is ignored unless the fade object's parent is active in the hierarchy.
			if (FadeObj.transform.parent.gameObject.activeInHierarchy)	
			{
				Btn_Skip ();
			}
		}
	}

	// button click event
	public void Btn_Skip()
	{
		FadeObj.SetActive (true);		// trigger fade bool
	}
}
