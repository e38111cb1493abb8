/*
 * Holds the running level's state and drives its flow. Awake publishes this instance and the UI
 * controller through statics and fills the UI texts. Update turns the static Level_Complete and
 * Level_Failed flags into the complete or fail sequence and runs the race timer. Each sequence
 * sets GameOver, hides the in-game UI, waits, requests an interstitial and shows its panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour 
{
	#region Public_Variables
	public static string MenuScreen="";

	public float _f_UP;
	public float _f_FORWARD;

	public bool Activatecheck;

	public static GameManager GM;
	//UI Controller
	public UIController uicontroller;
	public static UIController UC;

	//Camera
	public GameObject MainCamera;

	//Player Car
	public GameObject PlayerCar;

	public GameObject _go_Rocket1;
	public GameObject _go_Rocket2;

	public int vehicleIndex;
	//Game Condition
	public static bool Level_Complete;
	public static bool Level_Failed;
	public int levelEnemies,enemiesDefeated;
	public string Txt_Chapter;
	public string Txt_LvlDescription;
	//Game Texts
	public string[] Starting_Story;
	public string StartPanelText;
	public string InstructionText;
	public string[] Story;
	public static bool GameOver;
	public static string LevelFailed_Cause;
	public static int RatePopUpCounter;
	public static bool DontShowPop;

	//Game Events
	public CustomEvents GameStartEvent;

	public static bool isInAir;

	public bool startTimer;
	float startTime;

	public SmoothFollow SF;

	public bool useTilt=false;

	public float _threeStars;
	public float _twoStars;
	public int intTime;
	#endregion

	#region Missile
	[Space(10)]
	[Header("----Missile-----")]
	[Space(10)]
	public GameObject _go_missile;
	public Transform _Tr_missileInstantiationplece;
	public static float _f_FireRangeMessile=-5f;
	#endregion

	void Awake () 
	{
		Screen.SetResolution (1280, 720, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		GM = GetComponent<GameManager> ();
		uicontroller = FindObjectOfType<UIController> ();
		// GameOver is static and keeps its value across scene loads, so it is cleared here for
		// each new level.
		GameOver = false;
		UC = uicontroller;

		//Setting values of different UI items
		uicontroller.Txt_Task.text = InstructionText;
		uicontroller.Txt_Chapter.text = Txt_Chapter;
		uicontroller.Txt_LvlDescription.text = Txt_LvlDescription;
		uicontroller.Txt_Score.text = enemiesDefeated + " / " + levelEnemies;

		UC.RaceBtn.SetAxisNeutralState();
		UC.BreakBtn.SetAxisNeutralState();
		UC.RighBtn.SetAxisNeutralState();
		UC.LeftBtn.SetAxisNeutralState();

		UC.tiltBreakBtn.SetAxisNeutralState();
		UC.tiltRaceBtn.SetAxisNeutralState();
	}
	void Start()
	{
		if (Activatecheck) {
			
			StartCoroutine (waitActivate ());
		}
		StartCoroutine (LevelStart ());
	}
	IEnumerator waitActivate()
	{
		yield return new WaitForSeconds (0.5f);
		// Waits half a second, spawns vehicle vehicleIndex through the VehicleMenu on the UI
		// controller's object, then fades in from black over two seconds.
		uicontroller.GetComponent<VehicleMenu>().SpawnVehicle(vehicleIndex);

		FadeFromBlack ();
	}

	void Update () 
	{

		// Each flag is cleared right after its sequence is started, so the sequence starts once
		// per time the flag is set.
		if (Level_Complete) {
			StartCoroutine (LevelComplete (0));
			Level_Complete = false;
		}
		if (Level_Failed) {
			// A null cause shows LevelFailed_Cause.
			StartCoroutine (LevelFail (null));
			Level_Failed = false;

		}

		if (startTimer) {
			
			// Time.deltaTime is zero while Time.timeScale is 0, so the timer stands still during
			// pause.
			startTime = startTime + Time.deltaTime;

			UC.Txt_Timer.text = FormatTime (startTime);
		}

	}


	string FormatTime(float time)
	{
		// Splits seconds into minutes, seconds and hundredths. For example 65.437 gives 01 : 05 :
		// 44, because 6543.7 % 100 is 43.7, which rounds to 44 when formatted.
		intTime = (int)time;
		int minutes = intTime / 60;
		int seconds = intTime % 60;
		float fraction = time * 100;
		fraction = fraction % 100;
		// A remainder above 99, such as 99.6, would format as 100, so it is shown as 00 to keep
		// the field two digits wide.
		if (fraction > 99)
			fraction = 0;
		return minutes.ToString("00")+ " : "  + seconds.ToString("00") + " : " + fraction.ToString("00");
	}
	public void timer(bool condition)
	{
		startTimer = condition;
	}
	public void Score(int num)
	{
		enemiesDefeated = enemiesDefeated + num;
		uicontroller.Txt_Score.text = enemiesDefeated + " / " + levelEnemies;
	}


	public static void ChangeFoucs(GameObject Obj)
	{
		UC.FocusPanel.SetActive (true);

		Obj.transform.parent  = UC.FocusPanel.transform;
	}

	public static void RemoveFocus(GameObject Obj)
	{
		UC.FocusPanel.SetActive (false);
		
	}

	#region GameProgression
	public void Change_Task(string task)
	{
		UC.Txt_Task.text = task;
	}
	public IEnumerator LevelStart()
	{
		yield return new WaitForSeconds (1);

		UC.Level_Start.SetActive (true);
	}
	public void callLevelComplete(float wait)
	{
		StartCoroutine (LevelComplete (wait));
	}

	public IEnumerator LevelComplete(float wait)
	{

		// GameOver is set first so that AutoObject.Win does not set Level_Complete again while
		// this sequence waits.
		GameOver = true;

		UC.InGame.SetActive (false);
		// Waits the caller's delay plus two more seconds, so a wait of 1 shows the panel after 3
		// seconds of scaled time.
		yield return new WaitForSeconds (wait);

		yield return new WaitForSeconds (2f);
		StartCoroutine(LevelCompleteAd());
		UC.LevelComplete ();
	}

	private IEnumerator LevelCompleteAd()
	{
		yield return new WaitForSeconds (0.1f);
		Debug.Log("Level Complete ad");
		ConsoliAds.Instance.ShowInterstitial(4);
	}
	public void callLevelFail(string failCause)
	{
		StartCoroutine (LevelFail (failCause));
	}

	public IEnumerator LevelFail(string failCause)
	{
		// A null cause comes from the Level_Failed path in Update and shows the static
		// LevelFailed_Cause. Any other cause, even an empty string, is shown instead.
		if(failCause!=null)
		{
			UC.Txt_Level_Failed.text = failCause;
		}
		else
		{
			UC.Txt_Level_Failed.text = LevelFailed_Cause; 
		}

		GameOver = true;
		UC.InGame.SetActive (false);

		FadeToBlack ();

		yield return new WaitForSeconds (2f);
		StartCoroutine(LevelFailAd());
		UC.LevelFail ();

	}
	
	private IEnumerator LevelFailAd()
	{
		yield return new WaitForSeconds (0f);
		Debug.Log("Level Fail ad");
		ConsoliAds.Instance.ShowInterstitial(5);
	}

	#endregion

	#region Fade
	public void FadeToBlack()
	{
		Image i = UC.FadeImage;
		i.color = Color.black;
		// The start alpha is set first because CrossFadeAlpha animates from the renderer's current
		// alpha. The fade takes two seconds of scaled time.
		i.canvasRenderer.SetAlpha (0f);
		i.CrossFadeAlpha (1, 2, false);

	}
	
	public void FadeFromBlack()
	{
		Image i = UC.FadeImage;
		i.color = Color.black;
		i.canvasRenderer.SetAlpha (1f);
		i.CrossFadeAlpha (0, 2, false);
	}

	#endregion

	public void FinishLine()
	//on car on goal hit
	{
		UC.InGame.SetActive (false);
		StartCoroutine (carDrag ());
	}
	IEnumerator carDrag()
	{
		// Raises the car's drag by one every 0.1 seconds, 30 times, so drag climbs by 30 over
		// about three seconds.
		for (int i = 0; i < 30; i++) {
			yield return new WaitForSeconds (0.1f);
			PlayerCar.GetComponent<Rigidbody> ().drag++;
		}
	}

	public void CreateMessile()
	{
		GameObject go = Instantiate (_go_missile, _go_Rocket1.transform.position,Quaternion.identity);
		// The missile starts at the first rocket's position with the car's heading, pitched 5
		// degrees below the car's x angle, and gets one impulse of 50 along that direction.
		go.transform.eulerAngles = new Vector3 (PlayerCar.transform.eulerAngles.x - 5, PlayerCar.transform.eulerAngles.y,
		                                        PlayerCar.transform.eulerAngles.z);
		go.GetComponent<Rigidbody> ().AddForce (go.transform.forward * 50, ForceMode.Impulse);
		
	}
}
