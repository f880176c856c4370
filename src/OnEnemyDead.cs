/*
 * Handles an enemy's death after an optional delay. It raises the shared defeat count and toggles
 * the listed objects by rule: on each death, at a set count, or when all level enemies are down.
 * It can destroy the object or fail or win the level. Seven seconds later it removes physics,
 * animation, navigation and scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnEnemyDead : MonoBehaviour
{
	public int
		NoOfEnemies;

	public GameObject[]
		ObjectsToActivate;

	public enum EnabelAfter
	{
		AllEnemyKilled,
		ThisEnemyKilled,
		NoOfEnemyKilled
	};

	/// <summary>
	/// Works in parallel with ObjectsToActivate: enableAfter[i] rules ObjectsToActivate[i], so it
	/// needs at least as many entries. disableAfter pairs with ObjectsToDeActivate the same way.
	/// </summary>
	public EnabelAfter[] enableAfter;

	public GameObject[]
		ObjectsToDeActivate;

	public enum DisableAfter
	{
		AllEnemyKilled,
		ThisEnemyKilled,
		NoOfEnemyKilled
	};
	public DisableAfter[] disableAfter;


	public int
		DestroyTime;

	public bool
		ToDestroy;


	public bool
		LooseCondition;

	public bool
		WinCondition;

	public void EnemyDead(float WaitTime)
	{
		StartCoroutine ("WaitForFunction", WaitTime);
	}

	public void EnemyDead()
	{
		StartCoroutine ("WaitForFunction", 0);
	}
    
	IEnumerator WaitForFunction(float WaitTime)
	{
		yield return new WaitForSeconds (WaitTime);

		// The count rises before the checks. If it starts at zero with 5 level enemies, the fifth
		// call makes it 5 and fires the all-killed entries.
		GameManager.GM.enemiesDefeated ++;
		for (int i = 0; i < ObjectsToActivate.Length; i++)
		{
			if (enableAfter [i] == EnabelAfter.AllEnemyKilled) 
			{
				if (GameManager.GM.levelEnemies == GameManager.GM.enemiesDefeated) 
				{
					ObjectsToActivate [i].SetActive (true);
				}
			}
			else if (enableAfter [i] == EnabelAfter.NoOfEnemyKilled) 
			{
				// NoOfEnemies is compared with the level-wide count, so with 3 it fires on the
				// third death in the level from any enemy.
				if (GameManager.GM.enemiesDefeated == NoOfEnemies) 
				{
					ObjectsToActivate [i].SetActive (true);
				}
			} 
			else if (enableAfter [i] == EnabelAfter.ThisEnemyKilled) 
			{
				ObjectsToActivate [i].SetActive (true);
			}
		}


        

		for (int i = 0; i < ObjectsToDeActivate.Length; i++) 
		{
			if (disableAfter [i] == DisableAfter.AllEnemyKilled) 
			{
				if (GameManager.GM.levelEnemies == GameManager.GM.enemiesDefeated) 
				{
					ObjectsToDeActivate [i].SetActive (false);
				}
			}
			else if (disableAfter [i] == DisableAfter.NoOfEnemyKilled) 
			{
				if (GameManager.GM.enemiesDefeated == NoOfEnemies) 
				{
					ObjectsToDeActivate [i].SetActive (false);
				}
			}
			else if (disableAfter[i] == DisableAfter.ThisEnemyKilled)
			{
				ObjectsToDeActivate [i].SetActive (false);
			}
		}



		if (ToDestroy) 
		{
			// DestroyTime is in seconds. Below seven, the object is gone before WaitToDisable
			// finishes.
			Destroy (this.gameObject, DestroyTime);
		}

		if (LooseCondition) 
		{
			GameManager.LevelFailed_Cause = "You donot need to kill him";
			GameManager.Level_Failed = true;
		}
		else if (WinCondition) 
		{
			GameManager.Level_Complete = true;
		}

		StartCoroutine ("WaitToDisable");
	}

	IEnumerator WaitToDisable()
	{
		yield return new WaitForSeconds (7f);
        
		if (GetComponent<Rigidbody>() != null) 
		{
			Destroy (GetComponent<Rigidbody> ());
		}

		if (GetComponent<Animator>() != null) 
		{
			Destroy (GetComponent<Animator> ());
		}

		if (GetComponent<UnityEngine.AI.NavMeshAgent>() != null) 
		{
			Destroy (GetComponent<UnityEngine.AI.NavMeshAgent> ());
		}

		// Destroy takes effect at the end of the frame, so the SetActive below still runs even
		// though this script is among those removed.
		MonoBehaviour[] comps = GetComponents<MonoBehaviour>();
		foreach (MonoBehaviour comp in comps) {
			Destroy(comp);
		}

        gameObject.SetActive(false);
    }
}
