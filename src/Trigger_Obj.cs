using UnityEngine;

public class Trigger_Obj : MonoBehaviour
{

	void Start()
	{

	}

	void Update()
	{
	}
}
