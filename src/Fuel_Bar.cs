/*
 * Every four seconds it lowers the fuel target by one and fails the level once the target reaches
 * zero. Update moves the bar down 0.01 per frame toward the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fuel_Bar : MonoBehaviour 
{
	public Image
		Fuel_Bar_Image;

	public float
		Total_Fuel;

	float
		Current_FillAmount;

	float
		Target_FillAmount;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("Fuel");
		// With Total_Fuel 10 the level fails at about 44 seconds: ten decrements happen, and the
		// eleventh check sees zero.
		Current_FillAmount = Total_Fuel;
		Target_FillAmount = Total_Fuel;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Target_FillAmount < Current_FillAmount) 
		{
			Current_FillAmount -= 0.01f;
			Fuel_Bar_Image.fillAmount = Current_FillAmount / Total_Fuel;
		}
	}

	public IEnumerator Fuel()
	{
		yield return new WaitForSeconds (4f);
		if (Target_FillAmount <= 0)
		{
			GameManager.LevelFailed_Cause = "You are too low on fuel";
			GameManager.Level_Failed = true;
		} 
		else 
		{
			Target_FillAmount--;
			StartCoroutine ("Fuel");
		}
	}
}
