/*
 * Holds the rotation captured at Start, undoing any later rotation every frame.
 */
using UnityEngine;

public class ParticleIdenticalRotation : MonoBehaviour
{
	private Quaternion _StartingAngles;
	
	void Start ()
	{
		_StartingAngles = transform.rotation;
	}
	
	void LateUpdate ()
	{
		transform.rotation = _StartingAngles;
	}
}
