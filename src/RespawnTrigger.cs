/*
 * A one-time checkpoint: when the car tag enters, this transform becomes the car's restore pose
 * and the checkpoint destroys itself.
 */
using UnityEngine;

public class RespawnTrigger : MonoBehaviour
{

	public Transform pointTransform;
	public string CarTag = "Player";
    // Use this for initialization
    void Start ()
	{
		pointTransform = transform;
	}
	
	private void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == CarTag) {
			GameManager.GM.PlayerCar.GetComponent<Car_Position>().UpdatePosition(pointTransform);
			Destroy(gameObject);
		}
	}
		
}
