/*
 * Drives a wanted bar toward a target that rises by one share per defeated enemy. The bar creeps
 * up 0.001 per frame instead of jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wanted_Level : MonoBehaviour
{
    public Image Wanted_Bar;

    public float Current_FillAmount;
    public float Target_FillAmount;

    public int Current_Kill;
    // Use this for initialization
    void Start()
    {
        Wanted_Bar.fillAmount = 0f;
        Current_FillAmount = 0f;
        Target_FillAmount = 0f;
        Current_Kill = GameManager.GM.enemiesDefeated;
    }

    // Update is called once per frame
    void Update()
    {
        if (Current_FillAmount < Target_FillAmount)
        {
            // A fixed step per frame means a 0.25 rise takes 250 frames.
            Current_FillAmount += 0.001f;
            Wanted_Bar.fillAmount = Current_FillAmount / 1.0f;
        }

        // Catches up at most one kill per frame, so several defeats are counted over consecutive
        // frames.
        if (Current_Kill != GameManager.GM.enemiesDefeated) {
            Increase_Level ();
            Current_Kill++;
        }

        if(Input.GetKeyDown(KeyCode.U))
            Increase_Level();
    }

    void Increase_Level()
    {
        // With levelEnemies at 4, each call adds 0.25, so four kills give a target of 1.0.
        Target_FillAmount += 1.0f / GameManager.GM.levelEnemies;
    }
}
