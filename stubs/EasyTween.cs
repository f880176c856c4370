// Stands in for the EasyTween UI animation asset: each call plays its panel's open or close
// animation, the other way from the last one. The animation itself is the renderer's.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	public bool isOpen = true;
	public void OpenCloseObjectAnimation() { isOpen = !isOpen; }
}
