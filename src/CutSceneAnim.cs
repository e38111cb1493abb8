using UnityEngine;

public class CutSceneAnim : MonoBehaviour 
{
	public GameObject[] ObjectToactivate;
	public GameObject[] ObjectToDeactivate;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Activates first, then deactivates, so an object in both lists ends inactive.
	/// </summary>
	public void AnimEnd()
	{
		for (int i = 0; i < ObjectToactivate.Length; i++) {
			
			ObjectToactivate [i].SetActive (true);
		}
		for (int i = 0; i < ObjectToDeactivate.Length; i++) {
			
			ObjectToDeactivate [i].SetActive (false);
		}
	}
}
