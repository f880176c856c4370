/*
 * Orbits the camera around this object from touch axes: vertical input pitches it and horizontal
 * input yaws it.
 */
using UnityEngine;


public class RotateBomb : MonoBehaviour
{
	public TouchController TC;
	public Transform cameraObject;
	public float rotateSpeed = 300f;

	void Start()
	{
	}

	void Update()
	{
		// At full axis input, this turns about rotateSpeed degrees per second, whatever the frame
		// rate.
		cameraObject.RotateAround(transform.position, cameraObject.right, TC.GetAxis("Vertical") * Time.deltaTime * -rotateSpeed);
		cameraObject.RotateAround(transform.position, cameraObject.up, TC.GetAxis("Horizontal") * Time.deltaTime * rotateSpeed);
	}
}
