/*
 * Fires configurable events when a collider whose tag is in the list enters or leaves the trigger,
 * and can destroy the entering object.
 */
using System;
using UnityEngine;
using System.Collections; using System.Collections.Generic;

public class MenuTrigger : MonoBehaviour
{
	public List<string> tagsToDetect = new List<string>();
	public CustomEvents TriggerEnterEvent;
	public CustomEvents TriggerExitEvent;
    public bool destroyObj;
	void OnTriggerEnter(Collider col)
	{
		if (this.tagsToDetect.Contains(col.tag))
		{
			this.TriggerEnterEvent.Invoke();
            if (destroyObj)
            {
                // Destruction happens after the enter event has been invoked.
                Destroy(col.gameObject);
            }
        }
	}
	void OnTriggerExit(Collider col)
	{
		if (this.tagsToDetect.Contains(col.tag))
		{
			this.TriggerExitEvent.Invoke();
		}
	}
}
