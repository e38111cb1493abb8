using UnityEngine;

/// <summary>
/// This carries no data or behaviour, and both Unity callbacks are empty.
/// </summary>
public class MyPositionIs : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
