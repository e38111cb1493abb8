/*
 * Drives the level's UI panels and buttons and passes player actions on to GameManager, which it
 * finds in Awake. It shows the complete and fail panels that GameManager's sequences call for. It
 * handles pause, resume, restart and scene changes through Time.timeScale and SceneManager, and
 * switches between steering and tilt controls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

public class UIController : MonoBehaviour
{

	public GameManager GM;
	public static UIController UC;

	[Header ("Game Panels")]
	public GameObject Level_Start;
	public GameObject Level_Complete;
	public GameObject Level_Fail;
	public GameObject Level_Load;
	public GameObject Level_Pause;
	public GameObject Level_Last_Panel;

	[Header ("Buttons")]
	public GameObject Btn_Pause;
	public UnityStandardAssets.CrossPlatformInput.ButtonHandler RaceBtn;
	public UnityStandardAssets.CrossPlatformInput.ButtonHandler BreakBtn;
	public UnityStandardAssets.CrossPlatformInput.ButtonHandler RighBtn;
	public UnityStandardAssets.CrossPlatformInput.ButtonHandler LeftBtn;
	public UnityStandardAssets.CrossPlatformInput.ButtonHandler tiltRaceBtn;
	public UnityStandardAssets.CrossPlatformInput.ButtonHandler tiltBreakBtn;
	public GameObject ReSpawn;

	[Header ("Texts")]
	public Text Txt_Level_Failed;
	public Text Txt_Task;
	public Text Txt_Chapter;
	public Text Txt_LvlDescription;
	public Text Txt_NextLvl;
	public Text Txt_Score;
	public Text Txt_Timer;
	public Text Txt_Level_Timer;
	[Header ("Random")]
	public Image FadeImage;
	public GameObject Dialogues;
	public GameObject InGame;
	public GameObject FocusPanel;
	public GameObject steeringWheel,steeringArrows;
	public GameObject _321;
	public Sprite Tilt, CarButtons;
	public Button SwitchButton;
	void Awake ()
	{
		UC = GetComponent<UIController> ();
		GM = FindObjectOfType<GameManager> ();
	}

	void Update ()
	{
		// GetKey is true on every frame the key is held, so holding L launches a missile every
		// frame and holding E respawns the car every frame.
		if (Input.GetKey (KeyCode.L)) {
			FireMissile ();
		}
		if (Input.GetKey(KeyCode.E))
		{
			btn_Respawn();
		}
	}

	#region Ui_UpDate

	public void LevelComplete ()
	{
		RaceBtn.SetAxisNeutralState();
		BreakBtn.SetAxisNeutralState();
		RighBtn.SetAxisNeutralState();
		LeftBtn.SetAxisNeutralState();

		tiltBreakBtn.SetAxisNeutralState();
		tiltRaceBtn.SetAxisNeutralState();

		// Unlocks the next level only when this scene is the furthest unlocked one and fewer than
		// 11 are unlocked. For example, at build index 3 with 3 stored the value becomes 4, while
		// replaying index 2 changes nothing.
		if (PlayerPrefs.GetInt ("LevelsUnlocked", 1) == SceneManager.GetActiveScene ().buildIndex) {
			if (PlayerPrefs.GetInt ("LevelsUnlocked", 1) < 11) {
				PlayerPrefs.SetInt ("LevelsUnlocked", SceneManager.GetActiveScene ().buildIndex + 1);
			}
		}



		// Shows the final timer text and a position equal to the finish trigger's arrival count
		// plus one, so a count of 2 reads as position 3.
		Txt_Level_Timer.text = Txt_Timer.text +" s\nYour Position is : "+(FindObjectOfType<FinishLineTrigger>()._i_CarArrivedCount+1).ToString ("0");
		Level_Complete.SetActive (true);
	}

	public void LapTimeAlagSe()
	{
		Debug.Log(Txt_Timer.text+" : lap time");
	}
		
	public void LevelFail ()
	{
		RaceBtn.SetAxisNeutralState();
		BreakBtn.SetAxisNeutralState();
		RighBtn.SetAxisNeutralState();
		LeftBtn.SetAxisNeutralState();

		tiltBreakBtn.SetAxisNeutralState();
		tiltRaceBtn.SetAxisNeutralState();
		Level_Fail.SetActive (true);
	}

	public void Btn_LevelStart ()
	{
		StartCoroutine ("_LevelStart");
	}

	public IEnumerator _LevelStart ()
	{
		// The panel's close animation gets one second before GameStartEvent fires and the panel is
		// hidden.
		Level_Start.transform.FindChild ("Panel_Anim").gameObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		yield return new WaitForSeconds (1f);
		GM.GameStartEvent.Invoke ();
		Level_Start.SetActive (false);
	}

	public void Btn_Resume ()
	{
		Level_Pause.transform.FindChild ("Panel_Anim").gameObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();

		// The time scale is restored before the coroutine starts, because WaitForSeconds runs on
		// scaled time and would not finish at a scale of 0.
		Time.timeScale = 1;

		StartCoroutine ("_Btn_Resume");
	}

	IEnumerator _Btn_Resume ()
	{
		timer (true);
		InGame.SetActive (true);
		yield return new WaitForSeconds (1f);
		Btn_Pause.SetActive (true);
		Level_Pause.SetActive (false);
	}
	IEnumerator levelPauseAd()
	{
		yield return new WaitForSeconds (0f);
		Debug.Log ("Level Pause ad");
		ConsoliAds.Instance.ShowInterstitial(3);
	}
	public void _Btn_Pause ()
	{
		timer (false);

		InGame.SetActive (false);
		Btn_Pause.SetActive (false);

		// A time scale of 0 freezes physics, scaled waits and the timer until Btn_Resume,
		// Btn_Restart, Btn_Next or Btn_MainMenu sets it back to 1.
		Time.timeScale = 0;
		StartCoroutine (levelPauseAd ());


		Level_Pause.SetActive (true);
	}

	public void Btn_Restart ()
	{

		// Time.timeScale keeps its value across a scene load, so it is reset here for a restart
		// from the pause panel.
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void Btn_Next ()
	{
		Time.timeScale = 1;
		Level_Load.SetActive(true);
		StartCoroutine ("_Btn_Next_Co");
	}

	IEnumerator _Btn_Next_Co ()
	{
		Txt_NextLvl.text = "";
		yield return new WaitForSeconds (0f);
		yield return new WaitForSeconds (0f);
		// Both branches load the menu scene with MenuScreen set to LevelSelect. MenuScreen is
		// static, so its value is still there after the load.
		if (SceneManager.GetActiveScene ().buildIndex == 10) {
			GameManager.MenuScreen="LevelSelect";
			SceneManager.LoadScene ("1-Menu");
		} else {
			GameManager.MenuScreen="LevelSelect";
			SceneManager.LoadScene("1-Menu");
		}
	}
	private IEnumerator NextLevelAd()
	{
		yield return new WaitForSeconds (0f);
		Debug.Log("Next Level ad");
		ConsoliAds.Instance.ShowInterstitial(1);
	}
	public void Btn_LevelSelect ()
	{

		GameManager.MenuScreen="LevelSelect";
		SceneManager.LoadScene ("1-Menu");
	}

	public void Btn_MainMenu ()
	{
		Time.timeScale = 1;
		GameManager.MenuScreen="MainMenu";
		SceneManager.LoadScene ("1-Menu");
	}
	//Left and right joystick keys.
	public void switchControl ()
	{
		// Keeps exactly one of the steering wheel and the steering arrows visible by swapping
		// whichever is active now.
		if(steeringWheel.activeInHierarchy)
		{
			steeringWheel.SetActive(false);
			steeringArrows.SetActive(true);
		}
		else
		{
			steeringWheel.SetActive(true);
			steeringArrows.SetActive(false);
		}
	}

	#endregion

	public void RemoveFoucus (GameObject Obj)
	{
		if (FocusPanel.activeInHierarchy) {
			GameManager.RemoveFocus (Obj);
		}
	}

	public void timer (bool condition)
	{
		GM.startTimer = condition;
	}

	public void btn_Respawn()
	{
		GM.PlayerCar.GetComponent<Car_Position>().SetPosition();
	}

	public void Switch(){
		// Toggles tilt mode on GameManager. Tilt mode hides the arrows and the normal race and
		// brake buttons, shows the tilt pair and sets the switch button to the CarButtons sprite;
		// leaving tilt mode reverses all of this and sets the Tilt sprite.
		if (!GM.useTilt) {
			GM.useTilt = true;
			steeringArrows.SetActive (false);
			SwitchButton.GetComponent<Image> ().sprite = CarButtons;
			tiltBreakBtn.gameObject.SetActive (true);
			tiltRaceBtn.gameObject.SetActive (true);
			BreakBtn.gameObject.SetActive (false);
			RaceBtn.gameObject.SetActive (false);
		} else {
			GM.useTilt = false;
			steeringArrows.SetActive (true);
			SwitchButton.GetComponent<Image> ().sprite = Tilt;
			tiltBreakBtn.gameObject.SetActive (false);
			tiltRaceBtn.gameObject.SetActive (false);
			BreakBtn.gameObject.SetActive (true);
			RaceBtn.gameObject.SetActive (true);
		}
			

	}
	public void FireMissile()
	{
		GM.CreateMessile ();
	}

}
