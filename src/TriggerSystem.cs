/*
 * Like CarTrigger, raises enter and exit events for the listed tags. On enter it also hides the
 * respawn control, unless this object is named _Trigger.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 618

public class TriggerSystem : MonoBehaviour 
{
	public CustomEvents TriggerEnterEvent;
	public CustomEvents TriggerExitEvent;
	public List<string> tagsToDetect = new List<string>();

	void OnTriggerEnter(Collider col) 
	{
		if(tagsToDetect.Contains(col.tag))
		{
			if(this.gameObject.name != "_Trigger")
			{
				UIController.UC.ReSpawn.SetActive(false);
			}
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
