using UnityEngine;

public class ShakeCamera : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Shake(){
		// Runs the coroutine on the CameraShaker, so this object needs that component.
		GetComponent<CameraShaker> ().StartCoroutine ("ShakeWait");
		Debug.Log ("Shake here");
	}
}
