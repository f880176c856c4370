/*
 * Drives the Animator's Counter parameter with a random value from 1 to 4 that differs from the
 * current one, and rolls again every seven seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneRandomAnimation : MonoBehaviour 
{
	private Animator
		Anim;
    
	private int
		Previous;

	void Start () 
	{
		Anim = GetComponent<Animator> ();
		StartCoroutine ("Change_Anim");
	}
    
	void Update () 
	{
	
	}

	IEnumerator Change_Anim()
	{
		Previous = Anim.GetInteger ("Counter");
		if (Previous == 0)
		{
			// A Counter of zero is replaced at once, without waiting.
			Anim.SetInteger ("Counter", Random_Num(Previous));
		}
        else
		{
			yield return new WaitForSeconds (7f);
			Anim.SetInteger ("Counter", Random_Num(Previous));
		}
        StartCoroutine ("Change_Anim");
	}

	int Random_Num(int Previous)
	{
		// The upper bound of Range is exclusive, so draws are 1 to 4. A repeat of the current
		// value draws again.
		int Random = UnityEngine.Random.Range (1, 5);
		if (Random == Previous) 
		{
			return Random_Num (Previous);
		}
		else 
		{
			return Random;
		}
	}
}
