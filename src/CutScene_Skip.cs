using UnityEngine;
using UnityEngine.UI;
public class CutScene_Skip : MonoBehaviour 
{
	public GameObject FadeObj;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Return)) 
		{
			// Return only skips while the fade object's parent is active.
			if (FadeObj.transform.parent.gameObject.activeInHierarchy) 
			{
				Btn_Skip ();
			}
		}
	}

	public void Btn_Skip()
	{
		FadeObj.SetActive (true);
	}
}

/// <summary>
/// Argument-less event type, serializable so its listeners can be set in the Inspector.
/// </summary>
[System.Serializable]

public class CustomEvents : UnityEngine.Events.UnityEvent {}
