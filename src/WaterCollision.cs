using UnityEngine;

public class WaterCollision : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnParticleCollision(GameObject other){
		// The hit object must have FireCollision. Otherwise GetComponent returns null and this
		// throws.
		other.GetComponent<FireCollision> ().Damage ();
	}
}
