/*
 * Builds the game's two scenes in code and registers them with the host in build order, so loading
 * an index runs Menu or Level. Those create every object, set each one's own active flag and wire
 * the game's components to one another. Obj, Add and Button are the helpers every builder uses;
 * Add and Button return what callers store in component fields. Most panels are built inactive,
 * and only the canvases, the fade images and the in-game controls start shown. Level links the
 * finish line's trigger to GameManager through listeners added in code.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's two scenes, built in code from the game's own classes as their scene files would
/// hold them (scene files are not written; art is left out).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registration order is the build index: the menu is scene 0, which Program loads first,
        // and the level is scene 1.
        Host.AddScene("1-Menu", Menu);
        Host.AddScene("Level-1", Level);
    }

    /// <summary>
    /// Sets the object's own active flag only; an object made with active false hides all its
    /// children too, whatever their own flags, until something activates it.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the component rather than the object; its gameObject reaches the object when a field
    /// needs that.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Returns the object, not the Button component; Show prints a button made with interactable
    /// false as (not interactable).
    /// </summary>
    static GameObject Button(string name, GameObject parent, bool interactable = true)
    {
        Button button = Add<Button>(name, parent);
        button.interactable = interactable;
        return button.gameObject;
    }

    public static void Menu()
    {
        // The canvas is a root of its own, so Show lists the panels below it; MenuControllers sits
        // on a separate root without a Canvas and is not listed.
        GameObject canvas = Add<Canvas>("Canvas").gameObject;
        MenuControllers menu = Add<MenuControllers>("MenuControllers");
        menu.SplashPanel = Obj("SplashPanel", canvas, false);
        // Disclaimer is active itself but hidden through its inactive SplashPanel parent.
        menu.Disclaimer = Obj("Disclaimer", menu.SplashPanel);
        menu.AccountLogo = Obj("AccountLogo", menu.SplashPanel, false);
        menu.MainMenuPanel = Obj("MainMenuPanel", canvas, false);
        // Each of the five main menu buttons carries an EasyTween and is built under the hidden
        // MainMenuPanel.
        menu.MenuButtons = System.Array.ConvertAll(new[] { "Btn_Play", "Btn_Rate", "Btn_MoreGames", "Btn_Privacy", "Btn_Exit" },
            name => Add<EasyTween>(name, menu.MainMenuPanel).gameObject);
        menu.LevelSelectPanel = Obj("LevelSelectPanel", canvas, false);
        LevelChecker checker = menu.LevelSelectPanel.AddComponent<LevelChecker>();
        checker.Levels = new GameObject[10];
        // Ten level buttons, Level_1 to Level_10, all start non-interactable; LevelChecker
        // receives them in order, index 0 holding Level_1.
        for (int i = 0; i < 10; i++) checker.Levels[i] = Button("Level_" + (i + 1), menu.LevelSelectPanel, false);
        Button("Btn_Back", menu.LevelSelectPanel);
        menu.Loading_1 = Obj("Loading_1", canvas, false);
        menu.Loading_2 = Obj("Loading_2", canvas, false);
        menu.RatePanel = Obj("RatePanel", canvas, false);
        menu.RatePopUp = Add<EasyTween>("RatePopUp", menu.RatePanel).gameObject;
        // FadeScreen is the only child of the menu canvas that is active at load.
        menu.FadeScreen = Add<Image>("FadeScreen", canvas);
        menu.MainMenuEnvironment = Obj("MainMenuEnvironment", null, false);
        menu.Rate_Link = "com.example.busgame";
        menu.Account_Link = "https://example.com/more-games";
        menu.Privacy_Link = "https://example.com/privacy";

        SC_Manager rateUs = Add<SC_Manager>("SC_Manager");
        // A second Canvas on SC_Manager's own object makes its tree count as UI for Show.
        rateUs.gameObject.AddComponent<Canvas>();
        rateUs.RPU_Root = Obj("RPU_Root", rateUs.gameObject, false);
        rateUs.RPU_Panel = Add<EasyTween>("RPU_Panel", rateUs.RPU_Root).gameObject;
        rateUs.RPU_RateButton = Button("RPU_RateButton", rateUs.RPU_Panel);
        rateUs.RPU_NotNowButton = Button("RPU_NotNowButton", rateUs.RPU_Panel);

        Add<exit>("Exit");
    }

    public static void Level()
    {
        GameManager gm = Add<GameManager>("GameManager");
        gm.Activatecheck = true;
        gm.vehicleIndex = 0;
        gm.Txt_Chapter = "Chapter 1";
        gm.Txt_LvlDescription = "Drive to the finish line";
        gm.InstructionText = "Reach the finish line";
        gm.Starting_Story = new[] { "The race starts at noon.", "Be first at the line." };
        gm.levelEnemies = 3;
        gm._threeStars = 60;
        gm._twoStars = 120;
        gm.GameStartEvent.AddListener(() => gm.timer(true));

        GameObject canvas = Add<Canvas>("Canvas").gameObject;
        UIController ui = canvas.AddComponent<UIController>();
        // InGame and FadeImage are the only children of the level canvas built active; every
        // Level_* panel, Dialogues and FocusPanel starts hidden.
        ui.InGame = Obj("InGame", canvas);
        ui.Btn_Pause = Button("Btn_Pause", ui.InGame);
        ui.RaceBtn = Add<UnityStandardAssets.CrossPlatformInput.ButtonHandler>("RaceBtn", ui.InGame);
        ui.BreakBtn = Add<UnityStandardAssets.CrossPlatformInput.ButtonHandler>("BreakBtn", ui.InGame);
        ui.RighBtn = Add<UnityStandardAssets.CrossPlatformInput.ButtonHandler>("RightBtn", ui.InGame);
        ui.LeftBtn = Add<UnityStandardAssets.CrossPlatformInput.ButtonHandler>("LeftBtn", ui.InGame);
        // The two tilt buttons start hidden, while the four other on-screen buttons are shown.
        ui.tiltRaceBtn = Add<UnityStandardAssets.CrossPlatformInput.ButtonHandler>("TiltRaceBtn", ui.InGame, false);
        ui.tiltBreakBtn = Add<UnityStandardAssets.CrossPlatformInput.ButtonHandler>("TiltBreakBtn", ui.InGame, false);
        ui.ReSpawn = Button("Btn_ReSpawn", ui.InGame);
        ui.Txt_Task = Add<Text>("Txt_Task", ui.InGame);
        ui.Txt_Score = Add<Text>("Txt_Score", ui.InGame);
        ui.Txt_Timer = Add<Text>("Txt_Timer", ui.InGame);
        ui.steeringWheel = Obj("SteeringWheel", ui.InGame);
        ui.steeringArrows = Obj("SteeringArrows", ui.InGame, false);
        ui.Tilt = new Sprite { name = "Tilt" };
        ui.CarButtons = new Sprite { name = "CarButtons" };
        ui.SwitchButton = Add<Button>("Btn_Switch", ui.InGame);
        // The switch button starts out showing the Tilt sprite.
        ui.SwitchButton.gameObject.AddComponent<Image>().sprite = ui.Tilt;

        ui.Level_Start = Obj("Level_Start", canvas, false);
        // Level_Start is built inactive, so Panel_Anim's EasyTween has not run Awake when open is
        // set; Awake then records open = true as the state it returns to on each hide.
        Add<EasyTween>("Panel_Anim", ui.Level_Start).open = true;
        ui.Txt_Chapter = Add<Text>("Txt_Chapter", ui.Level_Start);
        ui.Txt_LvlDescription = Add<Text>("Txt_LvlDescription", ui.Level_Start);
        Start_Screen startScreen = Add<Start_Screen>("Start_Screen", ui.Level_Start);
        startScreen.UC = ui;
        startScreen.txt = startScreen.gameObject.AddComponent<Text>();
        startScreen.FadeObj = Button("Btn_LevelStart", ui.Level_Start);
        // Hidden after it is made, since Button always creates an active object.
        startScreen.FadeObj.SetActive(false);

        ui.Level_Pause = Obj("Level_Pause", canvas, false);
        Add<EasyTween>("Panel_Anim", ui.Level_Pause).open = true;
        ui.Level_Complete = Obj("Level_Complete", canvas, false);
        ui.Txt_Level_Timer = Add<Text>("Txt_Level_Timer", ui.Level_Complete);
        StarsCalculate stars = ui.Level_Complete.AddComponent<StarsCalculate>();
        // All three stars start hidden when Level_Complete first shows.
        stars.Stars = new[] { Obj("Star_1", ui.Level_Complete, false), Obj("Star_2", ui.Level_Complete, false), Obj("Star_3", ui.Level_Complete, false) };
        ui.Level_Fail = Obj("Level_Fail", canvas, false);
        ui.Txt_Level_Failed = Add<Text>("Txt_Level_Failed", ui.Level_Fail);
        ui.Level_Load = Obj("Level_Load", canvas, false);
        ui.Txt_NextLvl = Add<Text>("Txt_NextLvl", ui.Level_Load);
        ui.Dialogues = Obj("Dialogues", canvas, false);
        ui.FocusPanel = Obj("FocusPanel", canvas, false);
        ui.FadeImage = Add<Image>("FadeImage", canvas);

        // The player car is a root built inactive with the Player tag; Program's enter command
        // needs an active Player, so it reports none until game code activates the car.
        GameObject car = Obj("PlayerCar", null, false);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        car.AddComponent<Car_Position>();
        gm.PlayerCar = car;
        VehicleMenu vehicles = canvas.AddComponent<VehicleMenu>();
        vehicles.vehicles = new[] { car };
        // SpawnPoint is a separate root at the origin.
        vehicles.spawnPoint = Obj("SpawnPoint").transform;

        RespawnTrigger checkpoint = Add<RespawnTrigger>("Checkpoint");
        checkpoint.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        checkpoint.transform.position = new Vector3(0, 0, 100);

        GameObject finish = Obj("FinishLine");
        finish.transform.position = new Vector3(0, 0, 200);
        finish.AddComponent<BoxCollider>().isTrigger = true;
        TriggerSystem finishTrigger = finish.AddComponent<TriggerSystem>();
        // tagsToDetect holds Player; the three listeners are added in this order: FinishLine,
        // stopping the timer, then level complete with argument 0.
        finishTrigger.tagsToDetect.Add("Player");
        finishTrigger.TriggerEnterEvent.AddListener(gm.FinishLine);
        finishTrigger.TriggerEnterEvent.AddListener(() => gm.timer(false));
        finishTrigger.TriggerEnterEvent.AddListener(() => gm.callLevelComplete(0));
        // A second component on the finish line watches for the Opponent tag.
        finish.AddComponent<FinishLineTrigger>().tagsToDetect.Add("Opponent");
    }
}
