using UnityEngine;

/// <summary>
/// Shows Prompt on the first physical collision with a "Player"-tagged object; it never hides it
/// again.
/// </summary>
public class OnCollision : MonoBehaviour {
	public GameObject Prompt; // GameObject need to be active

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	// if collide with a car or any object that have a collider, but with tag  "Player" them set active game object
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.tag == "Player" && !Prompt.activeInHierarchy)
		{
			Prompt.SetActive(true);
		}
		
		
	}
}
