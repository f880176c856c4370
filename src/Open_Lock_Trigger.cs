/*
 * When the player enters this trigger, it fades between two object sets and sets player movement,
 * then after one second activates the door container and deactivates itself.
 */
using System.Collections;
using UnityEngine;

public class Open_Lock_Trigger : MonoBehaviour
{
    public GameObject[] ObjectsToActivate;

    public GameObject[] ObjectsToDeactivate;

    public LHToolkit.LHContainer DoorObj;

    public bool StopPlayerMovement;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameManager.Fade_Script.Fade_Func(ObjectsToActivate, ObjectsToDeactivate);
            // Movement is allowed unless StopPlayerMovement is set.
            GameManager.AllowMovement = !StopPlayerMovement;
            StartCoroutine("WaitToFade");
        }
    }

    private IEnumerator WaitToFade()
    {
        yield return new WaitForSeconds(1f);
        DoorObj.Activate();
        // Deactivating the trigger object keeps it from firing again.
        gameObject.SetActive(false);
    }
}
