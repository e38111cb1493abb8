/*
 * Hands the assigned rocket object to the game manager at Start.
 */
using UnityEngine;

public class MissilePlaceInformer : MonoBehaviour {

	public GameObject _go_Rocket_1;

	void Start () {
		GameManager.GM._go_Rocket1=_go_Rocket_1;
	}
	
}
