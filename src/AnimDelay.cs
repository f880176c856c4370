/*
 * Plays the attached EasyTween's open/close animation once, waiting delay seconds after Start
 * before calling it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimDelay : MonoBehaviour
{
	public float delay;

	void Start()
	{
		StartCoroutine (StartAnim ());
	}

	void Update()
	{
	}

	public IEnumerator StartAnim()
	{
		yield return new WaitForSeconds(delay);
		GetComponent<EasyTween>().OpenCloseObjectAnimation();
	}
}
