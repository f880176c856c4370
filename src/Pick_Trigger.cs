/*
 * Registers this pickup with GameManager while the player stands in its trigger; Object_Picked
 * applies the pickup's effects.
 */
using UnityEngine;    

public class Pick_Trigger : MonoBehaviour
{
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeactivate;
    public bool Win_Pick;
    public bool Increase_Weapon;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameManager.ObjectTrigger(this.gameObject, true);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameManager.ObjectTrigger(this.gameObject, false);
        }
    }
    /// <summary>
    /// Can flag the level complete or upgrade the player's weapon, then toggles the listed objects
    /// and hides whatever GameManager currently holds as ObjectToPick.
    /// </summary>
    public void Object_Picked()
    {
        if (Win_Pick)
        { GameManager.Level_Complete = true; }
        if (Increase_Weapon)
        {
            GameManager.Current_Player.GetComponent<Attack_System>().Increase_Weapon();
        }
        for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            ObjectsToActivate[i].SetActive(true);            
        }
        // Deactivation runs after activation, so an object listed in both arrays ends up inactive.
        for (int i = 0; i < ObjectsToDeactivate.Length; i++)
        { 
            ObjectsToDeactivate[i].SetActive(false);
        }
        GameManager.ObjectToPick.SetActive(false);
    }
}
