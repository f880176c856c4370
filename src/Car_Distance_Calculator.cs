/*
 * Fills a bar from the distance between the player and the car. If the player stays too far away
 * or too close for five seconds, the level fails. Moving back into the middle band cancels the
 * timer and hides both warnings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Car_Distance_Calculator : MonoBehaviour 
{
	public GameObject
		AI_Car;

	public GameObject
		Player;

	public Image
		Distance_Bar;

	public float
		Minimun_Distance;

	public GameObject
		LoosingTarget;

	public GameObject
		TargetWillDetectYou;

	bool
		Routine_Called;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void FixedUpdate()
	{
        
		if (AI_Car != null) {
			float Distance = Vector3.Distance (Player.transform.position, AI_Car.transform.position);
			// With Minimun_Distance 100, a distance of 20 gives a fill of 0.8. Image clamps
			// fillAmount to the range 0 to 1, so anything beyond 100 reads as 0.
			Distance_Bar.fillAmount = 1 - (Distance / Minimun_Distance);
			// Routine_Called lets only one warning timer run at a time. A fill below 0.125 means
			// farther than 87.5% of Minimun_Distance.
			if (Distance_Bar.fillAmount < 0.125f && !Routine_Called) 
			{
				StartCoroutine ("LostTarget");
				Routine_Called = true;
			}
			else if ((Distance_Bar.fillAmount > 0.875f && !Routine_Called)) 
			{
				StartCoroutine ("NearTarget");
				Routine_Called = true;
			}
			if (Routine_Called) {
				// In the middle band both named coroutines are stopped, so a pending failure never
				// fires.
				if (Distance_Bar.fillAmount >= 0.125f && Distance_Bar.fillAmount <= 0.875f) {
					StopCoroutine ("LostTarget");
					StopCoroutine ("NearTarget");
					LoosingTarget.SetActive (false);
					TargetWillDetectYou.SetActive (false);
					Routine_Called = false;
				}
			}
		}
	}

	public IEnumerator LostTarget()
	{
		LoosingTarget.SetActive (true);
		yield return new WaitForSeconds (5f);
		GameManager.LevelFailed_Cause = "He got away.";
		GameManager.Level_Failed = true;
	}

	public IEnumerator NearTarget()
	{
		TargetWillDetectYou.SetActive (true);
		GameManager.LevelFailed_Cause = "He got suspicious.";
		yield return new WaitForSeconds (5f);
		GameManager.Level_Failed = true;
	}
}
