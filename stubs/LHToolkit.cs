// Stands in for LHToolkit's lock container: the lock or bomb puzzle that a door or the bomb
// opens. Activate shows it; the puzzle itself is not rebuilt.
using UnityEngine;

namespace LHToolkit
{
	public class LHContainer : MonoBehaviour
	{
		public void Activate() { gameObject.SetActive(true); }
	}
}
