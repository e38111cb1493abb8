/*
 * Holding V shows the canvas and cursor and holding C hides them. Start adds the CanvasGroup whose
 * alpha both methods change.
 */
using UnityEngine;

public class ShowHideMouse : MonoBehaviour 
{
	public Canvas _Canvas;

	// Use this for initialization
	void Start () 
	{
		_Canvas.gameObject.AddComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.V))
		{
			_ShowCanvasLocal();
		}
		if(Input.GetKey(KeyCode.C))
		{
			_HideCanvasLocal();
		}

	}
	public void _ShowCanvasLocal()
	{		
		_Canvas.GetComponent<CanvasGroup>().alpha=1f;
		Cursor.visible=true;
	}
	public void _HideCanvasLocal()
	{
		_Canvas.GetComponent<CanvasGroup>().alpha=0.001f;
		Cursor.visible=false;
	}

}
