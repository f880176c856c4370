/*
 * Run_Toggle flips GameManager.Run_ and swaps the button image between the two sprites.
 */
using System.Collections; using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RunToggle : MonoBehaviour 
{
	Image Button_Sprite;
	public Sprite Run;
	public Sprite Walk;

	void Start () 
	{
		Button_Sprite = GetComponent<Image>();
	}
	
	void Update () 
	{
		
	}

	public void Run_Toggle()
	{
		if (!GameManager.Run_)
		{
			// Run mode shows the Walk sprite, and walk mode shows the Run sprite.
			Button_Sprite.sprite = Walk;
			GameManager.Run_ = true;
		}
		else if (GameManager.Run_)
		{
			Button_Sprite.sprite = Run;
			GameManager.Run_ = false;
		}
	}
}
