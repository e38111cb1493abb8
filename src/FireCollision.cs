/*
 * A fire that loses one health per Damage call; at zero, its collider is turned off and its own
 * and child particle systems stop looping, so they burn out. After waitTime seconds,
 * ItemOnDead.ItemDone is called.
 */
using UnityEngine;
using System.Collections;

public class FireCollision : MonoBehaviour
{
	public bool isDead = false;
	private ParticleSystem[] pp;
	public int health = 100;
	public float waitTime = 2.0f;
	void Start(){
	}
	public void Damage(){
		// Once dead, further hits are ignored, so Dead runs only once.
		if(!isDead){
			health -= 1;
			if(health <= 0){
				Dead ();
			}
		}
	}
	void Dead(){
		isDead = true;
		this.GetComponent<BoxCollider>().enabled = false;
		ParticleSystem p = GetComponent<ParticleSystem>();
		ParticleSystem.MainModule pm = p.main;
		pm.loop = false;
		pp = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem pc in pp)
		{
			ParticleSystem.MainModule pmm = pc.main;
			pmm.loop = false;
		}
		StartCoroutine(_wait());
	}
	IEnumerator _wait(){
		yield return new WaitForSeconds(waitTime);
		GetComponent<ItemOnDead>().ItemDone();
	}
}
