/*
 * ItemDone can add one to the score. It then invokes AllItem when defeated enemies equal the level
 * total and NoOfItems when they equal Items_Num. ThisItem is invoked on every call.
 */
using UnityEngine;

public class ItemOnDead : MonoBehaviour {

	public enum EnableAfter
	{
		AllItemDone = -1,
		ThisItemDonw,
		NumberOfItems
	};



	public enum DisableAfter
	{
		AllItemKilledDisableAfter = -1,
		ThisItemKilledDisableAfter,
		NumberOfItemDisableAfter
	};

	public bool
		increamentScore;

	[SerializeField]
	public CustomEvents
		ThisItem;
	[SerializeField]
	public CustomEvents
		AllItem;
	[SerializeField]
	public CustomEvents
		NoOfItems;
	public int
		Items_Num;
	public void ItemDone()
	{
		if (increamentScore) {
			GameManager.GM.Score (1);
		}
		// Both checks use equality, so each fires only on a call where the count equals its target
		// exactly.
		if (GameManager.GM.enemiesDefeated == GameManager.GM.levelEnemies) {
			AllItem.Invoke ();
		}
		if (GameManager.GM.enemiesDefeated == Items_Num)
		{
			NoOfItems.Invoke ();
		}
		ThisItem.Invoke ();
	}
}
