using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CutSceneAnimEvent : MonoBehaviour 
{
	public string EventName;
	public float Value;
	public float WaitTime;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("ChangeEvent");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// After WaitTime, sets the float parameter EventName to Value; needs an Animator on this
	/// object.
	/// </summary>
	public IEnumerator ChangeEvent()
	{
		yield return new WaitForSeconds (WaitTime);
		gameObject.GetComponent<Animator> ().SetFloat (EventName , Value);
	}
}
