/*
 * When Shoot is called, the enemy turns toward the player, or on a coin flip toward the companion
 * if one is set. It then casts a ten-unit ray from Origin. The sound and a bullet object appear
 * only when the ray hits something tagged Player or CompanionAI.
 */
using UnityEngine;

public class Enemy_Fire : MonoBehaviour 
{
	GameObject
		Player;

	public GameObject
		Companion;


	GameObject
		Muzzle;

	public GameObject
		Gun;

	public Transform
		Origin;

	RaycastHit
		R_Hit;

	public GameObject
		BulletObj;
	// Use this for initialization
	void Start () 
	{
		// The player is read once at Start, so GameManager.Current_Player must already be set.
		Player = GameManager.Current_Player;


		Muzzle = Gun.transform.FindChild ("Muzzle_Flash").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void Shoot()
	{
		if (Companion != null) 
		{
			if (Random.value < 0.5) 
			{
				transform.LookAt (Companion.transform);
			}
			else 
			{
				transform.LookAt (Player.transform);
			}
		}
		else 
		{
			transform.LookAt (Player.transform);
		}
		Vector3 fwd = Origin.transform.TransformDirection (Vector3.forward);
		if (Muzzle != null) 
		{
			Muzzle.SetActive (true);
			if (Physics.Raycast (Origin.transform.position, fwd, out R_Hit, 10f)) 
			{
				if (R_Hit.collider.gameObject.tag == "Player" || R_Hit.collider.gameObject.tag == "CompanionAI") 
				{
					if (GetComponent<AudioSource> () != null)
					{
						GetComponent<AudioSource> ().Play ();
					}
					Instantiate (BulletObj, R_Hit.point, Quaternion.identity);

				}

			}

		}
	}
}
