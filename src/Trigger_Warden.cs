using UnityEngine;

public class Trigger_Warden : MonoBehaviour {
	

	/// <summary>
	/// Fires every physics step the player stays inside; fails the level once.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && !GameManager.GameOver)
		{
			GameManager.LevelFailed_Cause = "Max was too noisy warden have caught him, Use crouch to sneak";
			GameManager.Level_Failed = true;
		}
	}
}
