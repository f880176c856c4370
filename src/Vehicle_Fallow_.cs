/*
 * Holds two public Transform references and defines no behavior.
 */
using System.Collections; using System.Collections.Generic;
using UnityEngine;       

public class Vehicle_Fallow_ : MonoBehaviour
{
    public Transform target;
    public Transform targetFixedPosition;
}
