// Stands in for the Invector third-person template: the AI's and the player's controllers, the
// third-person camera and the AI companion, as data that the scripts read and set. The template's
// own movement, combat and AI are not rebuilt.
using UnityEngine;

namespace Invector
{
	public class v_AIMotor : MonoBehaviour
	{
		public enum AIStates { Idle, Chase }
		public AIStates currentState;
	}

	public class v_AIController : v_AIMotor
	{
		public float currentHealth = 100f;
		public float maxDetectDistance = 10f;
		public float distanceToLostTarget = 20f;
		public bool agressive = true;
	}

	namespace CharacterController
	{
		public class vTopDownController : MonoBehaviour
		{
			public bool LockMovement;
			public float currentHealth = 100f;
		}
	}
}

public class v3rdPersonCamera : MonoBehaviour { }

public class v_AICompanion : MonoBehaviour
{
	public enum CompanionState { Follow, Stay }
	public CompanionState companionState;
}
