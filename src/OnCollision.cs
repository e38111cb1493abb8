/*
 * Shows Prompt when an object tagged Player collides with this one, unless Prompt is already
 * active.
 */
using UnityEngine;

public class OnCollision : MonoBehaviour 
{
	public GameObject Prompt;
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Player") 
		{
			if (!Prompt.activeInHierarchy) {
				Prompt.SetActive (true);
			}
		}
	}
}
