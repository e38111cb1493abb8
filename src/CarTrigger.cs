/*
 * Raises TriggerEnterEvent or TriggerExitEvent when a collider whose tag is listed in tagsToDetect
 * enters or leaves this trigger; other tags are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 618

public class CarTrigger : MonoBehaviour 
{
	public CustomEvents TriggerEnterEvent;
	public CustomEvents TriggerExitEvent;
	public List<string> tagsToDetect = new List<string>();

	void OnTriggerEnter(Collider col) 
	{
		if(tagsToDetect.Contains(col.tag))
		{
			TriggerEnterEvent.Invoke();
		}
	}

	void OnTriggerExit(Collider col) 
	{
		if(tagsToDetect.Contains(col.tag))
		{
			TriggerExitEvent.Invoke();
		}
	}
}
