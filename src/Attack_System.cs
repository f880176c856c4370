using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Invector;

/// <summary>
/// On the player: the enemies in range, the weapons held, the attacks and the hostage carry.
/// </summary>
public class Attack_System : MonoBehaviour 
{
	public List<GameObject>
		EnemiesInRange = new List<GameObject> ();

	// Weapon names in the order they are picked up; "Pistol" is the stun gun.
	public string[]
		Weapons;

	// Health an attack takes with the weapon of the same index.
	public float[]
		Damage;

	public int
		WeaponsHeld = 1;

	int
		CurrentWeapon;

	public GameObject
		Hostage;

	[HideInInspector]
	public bool
		dropDestination;

	// While the hostage is carried, the drop button answers only at a drop destination.
	void Update()
	{
		if (Hostage != null && Hostage.transform.parent == transform) {
			GameManager.UC.Btn_Drop.GetComponent<Button> ().interactable = dropDestination;
		}
	}

	// The first enemy in range that is still alive, or null.
	GameObject EnemyInRange()
	{
		return EnemiesInRange.Find (Enemy => Enemy.GetComponent<v_AIController> ().currentHealth > 0);
	}

	/// <summary>
	/// Hits the first live enemy in range with the weapon held; at 0 health or below it is dead.
	/// </summary>
	public void Attack()
	{
		GameObject Enemy = EnemyInRange ();
		if (Enemy != null) {
			v_AIController AI = Enemy.GetComponent<v_AIController> ();
			AI.currentHealth -= Damage [CurrentWeapon];
			if (AI.currentHealth <= 0) {
				Enemy_Dead (Enemy);
			}
		}
	}

	public void Stealth_Attack()
	{
		TakeDown ();
	}

	public void Shackle_Attack()
	{
		TakeDown ();
	}

	// Takes the first live enemy in range down at once.
	void TakeDown()
	{
		GameObject Enemy = EnemyInRange ();
		if (Enemy != null) {
			Enemy.GetComponent<v_AIController> ().currentHealth = 0;
			Enemy_Dead (Enemy);
		}
	}

	void Enemy_Dead(GameObject Enemy)
	{
		EnemiesInRange.Remove (Enemy);
		Enemy.GetComponent<OnEnemyDead> ().EnemyDead ();
	}

	/// <summary>
	/// Moves to the next weapon held, back to the first after the last, and returns its name.
	/// </summary>
	public string Switch_Weapon()
	{
		CurrentWeapon = (CurrentWeapon + 1) % WeaponsHeld;
		return Weapons [CurrentWeapon];
	}

	public void Increase_Weapon()
	{
		if (WeaponsHeld < Weapons.Length) {
			WeaponsHeld++;
		}
		GameManager.SwitchButton (WeaponsHeld > 1);
	}

	public void CarryHuman()
	{
		Hostage.transform.parent = transform;
		Hostage.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// The hostage is put down where the player stands, only at a drop destination.
	/// </summary>
	public void DropHuman()
	{
		if (dropDestination) {
			Hostage.transform.parent = null;
		}
	}
}
