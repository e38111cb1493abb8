using UnityEngine;
using System.Collections.Generic;

public class FirePlaceTriggers : MonoBehaviour
{
	public CustomEvents TriggerEnterEvent; //call when it is trigger
	
	public CustomEvents TriggerExitEvent; //call when trigger exits

	public List<string> tagsToDetect = new List<string> ();

	/// <summary>
	/// Any listed tag fails the level at once.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (tagsToDetect.Contains (col.tag)) 
		{
			 if(gameObject.name!="_Trigger")
			{
				 UIController.UC.ReSpawn.SetActive(false);
			}

			Debug.Log ("Fire functionality");
			// This retags the vehicle's root object and its colliders, so no part of it enters again.
			col.gameObject.transform.root.gameObject.tag="Untagged";
			foreach (Collider c in col.transform.root.GetComponentsInChildren<Collider> ())
				c.gameObject.tag="Untagged";

			// The timer stops before the fail screen is raised.
			GameManager.GM.timer(false);
			
			GameManager.GM.callLevelFail("You Are In a Fire");
			
			UIController.UC.InGame.SetActive(true);
			
			TriggerEnterEvent.Invoke ();

		}	
	}

	void OnTriggerExit(Collider col)
	{
		if (tagsToDetect.Contains (col.tag)) 
		{
			TriggerExitEvent.Invoke ();
		}	
	}	

}
