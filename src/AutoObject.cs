/*
 * Runs timed scene changes each time this object is enabled: after Time seconds it switches Smoke
 * and Object on or off and can disable itself. With Check_Win it also sets the static
 * Level_Complete flag, which GameManager.Update then picks up.
 */
using UnityEngine;
using System.Collections;

public class AutoObject : MonoBehaviour 
{
	public float Time;
	public GameObject Object; 
	public GameObject Smoke;
	public bool Deactivate_This;

	public bool Active;

	public bool DeActivate;

	public bool Check_Win;
	public float Time_ToWin;

	void OnEnable()
	{
		StartCoroutine ("Deactivate");

		if (Check_Win) 
		{
			StartCoroutine ("Win");
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}

	IEnumerator Win()
	{
		yield return new WaitForSeconds(Time_ToWin);
		if (!GameManager.GameOver) 
		{
			GameManager.Level_Complete = true;
		}
	}
	public IEnumerator Deactivate()
	{
		yield return new WaitForSeconds(Time);

		if (Smoke != null) {

			// Both targets get the same state. They are switched on when Active is set and
			// otherwise take the DeActivate value.
			if (Active) {
				Smoke.SetActive (Active);
			} else {
				Smoke.SetActive (DeActivate);
			}
		}

		if (Object != null) {
			
			if (Active) {
				Object.SetActive (Active);
			} else {
				Object.SetActive (DeActivate);
			}
		}

		if (Deactivate_This) {
			gameObject.SetActive (false);
		}
	}

}
