/*
 * Checks the AI's health each frame. When it changes to a value strictly between 0 and 20, the AI
 * is calmed, its detection ranges are set to zero, the dialogues show and the buttons hide.
 */
using UnityEngine;
using Invector;

public class GetHealth : MonoBehaviour 
{
	public v_AIController
		AI;

	float
		CurrentHealth;

	Animator
		AI_Anim;

	public GameObject
		Dialogues;

	public GameObject
		Btns;

	// Use this for initialization
	void Start () 
	{
		AI_Anim = GetComponent<Animator> ();
		CurrentHealth = AI.currentHealth;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (AI.currentHealth != CurrentHealth) {
			CurrentHealth = AI.currentHealth;
			CheckHealth ();
		}
	}

	void CheckHealth()
	{
		if (CurrentHealth < 20 && CurrentHealth > 0) {
			AI.agressive = false;
			AI.maxDetectDistance = 0;
			AI.distanceToLostTarget = 0;
			Dialogues.SetActive (true);
			Btns.SetActive (false);
		}

	}
}
