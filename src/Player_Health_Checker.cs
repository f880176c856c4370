/*
 * Runs a one-time fade that toggles two object sets when the player's health drops below 60 or
 * after 20 seconds, whichever comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class Player_Health_Checker : MonoBehaviour
{
    vTopDownController Controller;
    bool Check = true;
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeactivate;

    void Start()
    {
        Controller = GameManager.Current_Player.GetComponent<vTopDownController>();
        StartCoroutine("Wait_To");
    }

    void Update()
    {
        if (Check && Controller.currentHealth < 60)
        {
            GameManager.Fade_Script.Fade_Func(ObjectsToActivate, ObjectsToDeactivate);
            // Stopping the timer and clearing Check keep the fade from running a second time.
            StopCoroutine("Wait_To");
            Check = false;
        }
    }

    IEnumerator Wait_To()
    {
        yield return new WaitForSeconds(20f);
        GameManager.Fade_Script.Fade_Func(ObjectsToActivate, ObjectsToDeactivate);
        Check = false;
    }
}
