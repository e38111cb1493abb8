/*
 * Solid half of the gate: a collision with it disables the child GreenTrigger until contact ends,
 * so the red box keeps blocking from that side.
 */
using UnityEngine;

public class RedCollider : MonoBehaviour {

	private BoxCollider _bxCollider;
	public GreenTrigger _greenTrScript;
	// Use this for initialization
	void Start () {
		_bxCollider = GetComponent<BoxCollider> ();

		_greenTrScript=GetComponentInChildren<GreenTrigger>();
		 
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void TurnOnCollider(){
		_bxCollider.enabled = true;
	}

	public void TurnOffCollider(){
		_bxCollider.enabled = false;
	}

	void OnCollisionEnter(Collision other){
		_greenTrScript.TurnOffTrigger ();
	}

	void OnCollisionExit(Collision other){
		_greenTrScript.TurnOnTrigger ();
	}
}
