/*
 * When Shoot is called, it casts a ten-unit ray forward from Origin and shows the muzzle flash if
 * it exists. The sound and the bullet object appear only where the ray hits something tagged
 * Enemy.
 */
using UnityEngine;

public class Companion_Fire : MonoBehaviour 
{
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
		// Gun must have a child named Muzzle_Flash.
		Muzzle = Gun.transform.FindChild ("Muzzle_Flash").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Shoot()
	{
		Vector3 fwd = Origin.transform.TransformDirection (Vector3.forward);
		if (Muzzle != null) 
		{
			Muzzle.SetActive (true);
			if (Physics.Raycast (Origin.transform.position, fwd, out R_Hit, 10f)) 
			{
				if (R_Hit.collider.gameObject.tag == "Enemy") 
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
