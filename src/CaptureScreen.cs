/*
 * Saves a screenshot at four times screen resolution on a left click or on K, numbering the files
 * from a counter kept in PlayerPrefs.
 */
using UnityEngine;

public class CaptureScreen : MonoBehaviour {

    private int num;

    // Use this for initialization
    void Start () {
        num = PlayerPrefs.GetInt("Screenshot", 1);
    }
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetMouseButtonDown(0))
        {
            // The current number names the file, then the incremented number is stored, e.g.
            // Screenshot1.png is written and 2 is saved.
            Application.CaptureScreenshot("Screenshot" + num++ + ".png",4);
            PlayerPrefs.SetInt("Screenshot", num);
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            Application.CaptureScreenshot("Screenshot" + num++ + ".png", 4);
            PlayerPrefs.SetInt("Screenshot", num);
        }
    }
}
