/*
 * When enabled, sets both companion AIs to the Stay state; Update does nothing.
 */
using UnityEngine;

public class Remove_Chase : MonoBehaviour
{
    public v_AICompanion AI_Com_Big, AI_Com_Small;

    void OnEnable()
    {
        AI_Com_Big.companionState = v_AICompanion.CompanionState.Stay;
        AI_Com_Small.companionState = v_AICompanion.CompanionState.Stay;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
