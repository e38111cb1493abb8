/*
 * Child trigger half of a gate paired with the parent RedCollider: while something is inside it,
 * the red blocking collider stays off.
 */
using UnityEngine;

public class GreenTrigger : MonoBehaviour {

	public CustomEvents _OneWayLapTime;

	private BoxCollider _bxTrigger;
	public RedCollider _redColliderScript;
	// Use this for initialization
	void Start () {
		_bxTrigger = GetComponent<BoxCollider> ();
		_bxTrigger.isTrigger = true;

		_redColliderScript=GetComponentInParent<RedCollider>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void TurnOnTrigger(){
		_bxTrigger.enabled = true;
	}

	public void TurnOffTrigger(){
		_bxTrigger.enabled = false;
	}

	/// <summary>
	/// Reacts to any collider, with no tag filter. It widens X from 5 to 8 while occupied, restores
	/// 5 on exit and fires the lap-time event on entry.
	/// </summary>
	void OnTriggerEnter(Collider other){
		_redColliderScript.TurnOffCollider ();
		this.transform.localScale =new Vector3(8.0f,transform.localScale.y,transform.localScale.z); 
		_OneWayLapTime.Invoke ();

	}

	void OnTriggerExit(Collider other){
		_redColliderScript.TurnOnCollider ();
		this.transform.localScale = new Vector3(5.0f,transform.localScale.y,transform.localScale.z);
	}
}
