// Stands in for the vehicle controls' steering wheel, which UIController holds and does not call.
using UnityEngine;

public class SteeringWheel : MonoBehaviour { }
