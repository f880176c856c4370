using UnityEngine;
using UnityEngine.Events;

//CUSTOM EVENT SYSTEM IMPLEMENTATION
[System.Serializable]
public class CustomEvents : UnityEvent
{
}
