/*
 * On enable, moves the cut-scene object to the spawn point's position and rotation.
 */
using UnityEngine;

public class Starting_Anim : MonoBehaviour
{
	public GameObject CutScene;
	public Transform spawnPoint;
	void OnEnable(){
		CutScene.transform.position = spawnPoint.position;
		CutScene.transform.eulerAngles = spawnPoint.eulerAngles;
	}

}
