using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the camera: ShakeWait, started by name from ShakeCamera, moves the camera by Noise and puts
/// it back where it was before the first of the shakes running.
/// </summary>
public class CameraShaker : MonoBehaviour 
{
	public float
		Duration = 0.5f;	// how long

	public float
		Magnitude = 0.3f;	// how far

	public float
		Speed = 5f;			// how fast

	int
		Shakes;				// shakes running

	Vector3
		Start_Pos;			// the camera's own place, kept by the first of them

	IEnumerator ShakeWait()
	{
		if (Shakes++ == 0) {
			Start_Pos = transform.localPosition;
		}
		Noise X = new Noise (Speed);
		Noise Y = new Noise (Speed);
		for (float Elapsed = 0; Elapsed < Duration; Elapsed += Time.deltaTime) 
		{
			transform.localPosition = Start_Pos + new Vector3 (X.Update (), Y.Update (), 0) * Magnitude;
			yield return null;
		}
		if (--Shakes == 0) {
			transform.localPosition = Start_Pos;
		}
	}
}
