/*
 * Calls UIController.FireMissile again and again, each time after a random wait.
 */
using UnityEngine;
using System.Collections;

public class MMBombInitializer : MonoBehaviour {

	public UIController _uicontroller; 
	float _f_waitForLaunchNewBomb;

	void Start () {
		StartCoroutine ("FireAMissile"); 
	}

	// Update is called once per frame
	void Update () {}


	IEnumerator FireAMissile(){

		// The int overload of Random.Range excludes 7, so each wait is 4, 5 or 6 seconds.
		_f_waitForLaunchNewBomb = UnityEngine.Random.Range (4, 7);

		yield return new WaitForSeconds (_f_waitForLaunchNewBomb);
		_uicontroller.FireMissile();
		StartCoroutine ("FireAMissile"); 

	}
}
