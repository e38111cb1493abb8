/*
 * Logs each collision or trigger partner's name, both with the same prefix.
 */
using UnityEngine;

public class OtherColliderGameobjectName : MonoBehaviour {

	void OnCollisionEnter(Collision col){
		Debug.Log ("Trigger : "+col.gameObject.name);
	}
	
	void OnTriggerEnter(Collider col){
		Debug.Log ("Trigger : "+col.gameObject.name);
	}
}
