/*
 * Types each string of story into txt one character at a time, waiting Speed seconds per character
 * and one second after each string before clearing it. When all strings are done it can end the
 * level as won or lost, then it either opens Fade_Obj or hides itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AutoType : MonoBehaviour 
{

	public float Speed = 0.05f;

	public GameObject Fade_Obj;
	public Text txt;
	public string[] story;
	public bool winTrigger;
	public bool looseTrigger;
	public string looseCondition;
	bool Skip_Pressed;

	public bool Check_Fade;

	// Use this for initialization
	void Start () 
	{
		
		txt.text = string.Empty;
		StartCoroutine ("PlayText");
	}
	IEnumerator PlayText()
	{
		
		for (int par = 0; par < story.Length;par++)
		{
			
			string story_sub = story [par];
			for (int i = 0; i < story_sub.Length; i++)
			{
				txt.text += story_sub [i];
				yield return new WaitForSeconds (Speed);
			}
			yield return new WaitForSeconds (1);
			txt.text = string.Empty;
		}
		if (winTrigger) {
			GameManager.Level_Complete = true;
		} else if (looseTrigger) {
			GameManager.GM.callLevelFail (looseCondition);
		}
		if (Fade_Obj != null && !Check_Fade) {
			Fade_Obj.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
	public void Btn_Skip()
	{
		if (!Skip_Pressed) {
			// Speed is read before every character, so halving it also speeds up text that is
			// already typing. For example 0.05 becomes 0.025, and only the first press has any
			// effect.
			Speed = Speed / 2;

			Skip_Pressed = true;
		}
	}
}
