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
		// Only a hit object with FireCollision takes damage.
		FireCollision fire = other.GetComponent<FireCollision> ();
		if (fire != null) fire.Damage ();
	}
}
