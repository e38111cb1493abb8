/*
 * Missile body that creates hidden launch and blast effects in Awake and shows the launch effect
 * at Start. On hitting anything not named ArmyJeep(Clone), it detonates: the blast appears where
 * it hit, physics stop, the mesh hides and the object is destroyed 2.1 seconds later.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

	Rigidbody _rb;
	public GameObject  _launchingPArticle;
	public GameObject _BlastPArticle;
	public GameObject _launchingPArticleToInstantiate;
	public GameObject _BlastPArticleToInstantiate;

	// Use this for initialization
	void Awake () {

		_rb = GetComponent<Rigidbody>();
		_BlastPArticle=Instantiate (_BlastPArticleToInstantiate, transform.position, Quaternion.identity);
		_launchingPArticle=Instantiate (_launchingPArticleToInstantiate, transform.position, Quaternion.identity);
		_BlastPArticle.SetActive (false);
		_launchingPArticle.SetActive (false);

		_launchingPArticle.transform.position =this.transform.position;

		_launchingPArticle.transform.parent= null;
	}
	
	void Start () {
		_launchingPArticle.SetActive(true);
	}

	void Update () {

	}

	void OnCollisionEnter(Collision other)
	{	
			
		if(other.gameObject.name !="ArmyJeep(Clone)"){
				Debug.Log("collided");
				Debug.Log(other.gameObject.name);

				_BlastPArticle.transform.position=this.transform.position;

				// With no parent, the blast is not destroyed along with the missile.
				_BlastPArticle.transform.parent = null;

				_BlastPArticle.SetActive(true);
			
			    GetComponent<BoxCollider>().enabled=false;

				_rb.isKinematic=true;

				transform.FindChild("rocket (1)").GetComponent<MeshRenderer>().enabled=false;

				Destroy(this.gameObject,2.1f);
		}

		// This check is separate from the one above, so it runs whichever branch was taken.
		if(other.gameObject.name.Contains("Object029_Part_")){
			
			other.gameObject.layer=13;
		}


	}
}
