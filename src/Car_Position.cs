/*
 * Keeps a restore pose for the car: its transform at start and again once a second, or a trigger's
 * pose passed in through UpdatePosition, which SetPosition later applies back to the car.
 * Rotations are stored with each angle wrapped into the -180 to 180 range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Car_Position : MonoBehaviour
{
	public Vector3 CarPosition;
	public Vector3 CarRotation;

	void Start()
	{
		CarPosition = gameObject.transform.position;
		CarRotation = WrapAngle(gameObject.transform.eulerAngles);
		StartCoroutine("UpdatingVehiclePosition");
	}

	IEnumerator UpdatingVehiclePosition(){
		while(true){
			yield return new WaitForSeconds(1);
				CarPosition = gameObject.transform.position;
				CarRotation = WrapAngle(gameObject.transform.eulerAngles);
		}
	}

	public void UpdatePosition(Transform triggerPos)
	{
		CarPosition = triggerPos.position;
		CarRotation = WrapAngle(triggerPos.eulerAngles);
	}

	public void SetPosition(){
		// Places the car 3 units above the stored point and drops the stored roll.
		gameObject.transform.position = new Vector3 (CarPosition.x , CarPosition.y + 3, CarPosition.z);
		gameObject.transform.eulerAngles = new Vector3 (CarRotation.x, CarRotation.y, 0);
		// Clears the player car's velocity so it does not carry its old motion after the move.
		GameManager.GM.PlayerCar.GetComponent<Rigidbody>().velocity = Vector3.zero;

	}

	/// <summary>
	/// Each axis is taken modulo 360, and values above 180 are shifted down by 360, so 270 becomes
	/// -90 while 180 stays 180.
	/// </summary>
	private Vector3 WrapAngle(Vector3 angle)
	{
		float x = 0;
		float y = 0;
		float z = 0;

		angle.x %= 360f;
		if (angle.x > 180f)
		{
			x = angle.x - 360f;
		} else
		{
			x = angle.x;
		}
		angle.y %= 360f;
		if (angle.y > 180f)
		{
			y = angle.y - 360f;
		} else
		{
			y = angle.y;
		}
		angle.z %= 360f;
		if (angle.z > 180f)
		{
			z = angle.z - 360f;
		} else
		{
			z = angle.z;
		}

		return new Vector3(x,y,z);
	}
}
