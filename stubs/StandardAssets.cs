// Stands in for Unity's Standard Assets: the camera's SmoothFollow (its target) and the
// first-person namespace that TriggerSystem names.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
	}
}

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>TriggerSystem's using names this namespace; nothing in it is called.</summary>
	public static class NamespaceMarker { }
}
