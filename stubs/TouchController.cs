// Stands in for the touch-controls asset: its on-screen sticks, whose input the host gives. A
// hidden stick can't be touched, so it reads as no input.
using System;
using UnityEngine;

[Serializable]
public class TouchStick
{
	/// <summary>The host's input, -1..1 on each axis.</summary>
	public Vector2 input;
	public bool visible = true;
	public void EnableGUI() { visible = true; }
	public void DisableGUI() { visible = false; }
}

public class TouchController : MonoBehaviour
{
	public TouchStick[] sticks;

	/// <summary>"Horizontal" or "Vertical" of the first stick.</summary>
	public float GetAxis(string axisName)
	{
		TouchStick stick = sticks[0];
		if (!stick.visible) return 0f;
		return axisName == "Horizontal" ? stick.input.x : axisName == "Vertical" ? stick.input.y : 0f;
	}
}
