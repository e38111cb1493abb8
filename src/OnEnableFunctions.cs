/*
 * Fires the configured events once, from Start, not on each re-enable.
 */
using UnityEngine;

public class OnEnableFunctions : MonoBehaviour {

	public CustomEvents OnEnableEvents;

	void Start () {
		OnEnableEvents.Invoke ();
	}
	
}
