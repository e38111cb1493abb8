/*
 * Handles tagged vehicles entering this trigger. It counts them while counting is allowed, retags
 * the collider, stops the parent's FollowAI, hides the respawn UI and fires the enter event. A
 * coroutine meanwhile keeps raising the parent's drag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FinishLineTrigger : MonoBehaviour
{
	public CustomEvents TriggerEnterEvent;
	
	public CustomEvents TriggerExitEvent;

	public int _i_CarArrivedCount;

	public List<string> tagsToDetect = new List<string> ();

	 public bool _b_CanCount=true;


	void OnTriggerEnter(Collider col)
	{
		if (tagsToDetect.Contains (col.gameObject.tag)) 
		{
			    StartCoroutine(carDrag(col.gameObject.transform.parent.gameObject));

				if(_b_CanCount)
					_i_CarArrivedCount++;

				// Retagging means later entries of this collider no longer match, unless
				// tagsToDetect lists Untagged.
				col.gameObject.tag = "Untagged";
		
                col.gameObject.transform.parent.gameObject.GetComponent<FollowAI>().enabled=false;
			
		
				 if(gameObject.name!="_Trigger")
				{
				  UIController.UC.ReSpawn.SetActive(false);
				}
			
				TriggerEnterEvent.Invoke ();
		
		}	

	}

   public void CanCountFalse()
	{
		 _b_CanCount=false;
	}

	/// <summary>
	/// Adds 1 to drag every 0.5 s for 30 steps, so after 15 s drag is 30 above where it started.
	/// </summary>
	IEnumerator carDrag(GameObject EnemyVehicle)
	{
         
		for(int i=0;i<30;i++)
		{
			 yield return new WaitForSeconds(0.5f);

			 EnemyVehicle.GetComponent<Rigidbody>().drag=EnemyVehicle.GetComponent<Rigidbody>().drag+1;
		}

	}

	void OnTriggerExit(Collider col)
	{
		if (tagsToDetect.Contains (col.gameObject.tag)) 
		{
			
			TriggerExitEvent.Invoke ();
		}	
	}	

}
