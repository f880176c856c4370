// Stands in for the minimap asset: its camera's and its radar's targets. The drawing of the map
// is the renderer's.
using UnityEngine;

public class miniCameraScript : MonoBehaviour
{
	public Transform MiniMapTarget;
}

public class Radar : MonoBehaviour
{
	public Transform helpTransform;
}
