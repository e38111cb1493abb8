using UnityEngine;

public class DestroyMeAfter : MonoBehaviour {

    public float DestroyAfter;

	// Use this for initialization
	void Start () {
        // Seconds counted from Start; zero destroys at the end of the frame.
        Destroy(gameObject,DestroyAfter);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
