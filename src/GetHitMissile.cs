/*
 * Knocks this rigidbody with an impulse explosion force whenever it collides with an object tagged
 * Missile.
 */
using UnityEngine;

public class GetHitMissile : MonoBehaviour {
	public float _f_explosionForce = 10.0f;
	public float _f_explosionRadius = 5.0f;
	public float _f_liftUpwards = 0.1f;

	void OnCollisionEnter (Collision other) {
		
		if(other.gameObject.tag=="Missile"){
			 Debug.Log("missile agaya");
			this.GetComponent<Rigidbody> ().AddExplosionForce (_f_explosionForce, this.transform.position, _f_explosionRadius, _f_liftUpwards, ForceMode.Impulse);
		}
	}
}
