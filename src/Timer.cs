/*
 * Counts down TimeRemaining in the shared UI timer text. The coroutine restarts itself each second
 * until the game is over and invokes timerEndEvent once the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public Text Timer_Text;
    public int TimeRemaining;
    public CustomEvents timerEndEvent;


    void Start()
    {
        GameManager.GM.uicontroller.timer.SetActive(true);
        // The UI text replaces any value assigned to Timer_Text in the inspector.
        Timer_Text = GameManager.GM.uicontroller.timerText;
        StartCoroutine("Timer_");
    }
    IEnumerator Timer_()
    {
        // Shows minutes and seconds; for example, 125 becomes "02 : 05".
        Timer_Text.text = (TimeRemaining / 60).ToString ("00") + " : " + (TimeRemaining % 60).ToString ("00");

        yield return new WaitForSeconds(1.0f);

        if (TimeRemaining <= 0)
        {
            timerEndEvent.Invoke();
            StopCoroutine("Timer_");
        }
        else
        {
            TimeRemaining--;
        }
        if (!GameManager.GameOver)
        {
            StartCoroutine("Timer_");
        }
    }
}
