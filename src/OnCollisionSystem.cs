/*
 * Collision-based counterpart of a tag trigger. It logs every colliding object's name; for listed
 * tags it hides the respawn UI, unless this object is named _Trigger, and fires the enter or exit
 * event.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnCollisionSystem : MonoBehaviour
{
	public CustomEvents TriggerEnterEvent;
	
	public CustomEvents TriggerExitEvent;

	public List<string> tagsToDetect = new List<string> ();

	void OnCollisionEnter(Collision col)
	{
		Debug.Log (col.gameObject.name);

		if (tagsToDetect.Contains (col.gameObject.tag)) 
		{
			 if(gameObject.name!="_Trigger")
			{
				 UIController.UC.ReSpawn.SetActive(false);
			}
				
			TriggerEnterEvent.Invoke ();

		}	
	}

	void OnCollisionExit(Collision col)
	{
		if (tagsToDetect.Contains (col.gameObject.tag)) 
		{
			TriggerExitEvent.Invoke ();
		}	
	}	

}
