// The Unity player's part: builds each scene's objects as its scene file would, delivers clicks
// and the pointer, and runs the frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each frame is 1/30 s of game time, so "wait 2" runs round(2 / Step) = 60 frames.
    /// </summary>
    const float Step = 1 / 30f;
    /// <summary>
    /// Chosen at Boot; picks the controller that BuildGameScene adds.
    /// </summary>
    static bool touch;
    /// <summary>
    /// Counts scene builds, so Frame can tell that a frame loaded a scene.
    /// </summary>
    static int loads;

    /// <summary>
    /// Player.Frame raises sceneLoaded at the end of a frame, after the old root objects are
    /// destroyed, and Build then makes the new scene's objects.
    /// </summary>
    static Host() { SceneManager.sceneLoaded += Build; }

    static void Main(string[] args)
    {
        // The word "touch" among the arguments picks touch controls; each input line is then one
        // command until input ends.
        Boot(args.Contains("touch"));
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// Starts the program anew: the boot scene, with touch or joystick controls, and its first frame.
    public static void Boot(bool touchControls)
    {
        touch = touchControls;
        // Clears objects, coroutines, pending load, time scale and held pointer, so a second Boot
        // starts from nothing.
        Player.Reset();
        Make("Initializer").AddComponent<Initializer>();
        Frame();
    }

    public static void Run(string command)
    {
        // An empty line yields no first word and falls to the usage message.
        string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "wait":
                // The wait's own frames are all it runs: it returns, skipping the frame at the end
                // of Run.
                for (int i = 0; i < Math.Round(float.Parse(word[1]) / Step); i++) Frame();
                return;
            case "click":
                // Only active objects are searched, so a button in a hidden popup is reported
                // missing.
                Button button = Find(word[1])?.GetComponent<Button>();
                if (button == null) Console.WriteLine("no button " + word[1]);
                else button.onClick.Invoke();
                break;
            case "press":
                // The pointer stays down at screen X, Y until "release"; Update calls read it
                // through Input.
                Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
                Input.mouseDown = true;
                break;
            case "release":
                Input.mouseDown = false;
                break;
            case "scroll":
                Transform contents = Find("Contents").transform;
                contents.localPosition = new Vector3(float.Parse(word[1]), contents.localPosition.y, 0);
                break;
            case "background":
            case "foreground":
                Player.ApplicationPause(word[0] == "background");
                break;
            case "show":
                // Runs no frame, so looking never moves time. Positions are shown only for objects
                // named after a Unit value, as UnitFactory names units.
                foreach (GameObject o in Player.Active())
                    Console.WriteLine(o.name + (o.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "")
                        + (Enum.IsDefined(typeof(Unit), o.name) ? " " + o.transform.position : ""));
                return;
            default:
                Console.WriteLine("commands: wait S, click NAME, press X Y, release, scroll X, background, foreground, show");
                return;
        }
        // Every other command ends with one frame so its effect is processed at once.
        Frame();
    }

    public static GameObject Find(string name) => Player.Active().FirstOrDefault(o => o.name == name);

    /// One frame, and the first frame of a scene that it loads, so what a command does shows at once.
    static void Frame()
    {
        // When the frame switches scenes, Build increments loads and one more frame runs, so the
        // new scene has had its Start and Update when the command returns. A LoadSceneAsync
        // request switches only at the end of the frame after the request.
        int before = loads;
        Player.Frame(Step);
        if (loads > before) Player.Frame(Step);
    }

    static void Build(string scene)
    {
        // Any other scene name is printed and counted but gets no objects.
        Console.WriteLine("scene: " + scene);
        loads++;
        if (scene == "LoadingScene") Make("Loading").AddComponent<LoadingSceneScript>();
        if (scene == "GameScene") BuildGameScene();
        if (scene == "ShopScene") BuildShopScene();
    }

    static void BuildGameScene()
    {
        Camera camera = Make("Main Camera").AddComponent<Camera>();
        // 20 units above the ground at y 0; ScreenTouchController uses this height as the depth of
        // a touch.
        camera.transform.position = new Vector3(0, 20, 0);
        // Half the 1920-pixel screen height spans 12 units, 80 pixels each, so screen point (620,
        // 960) maps to world x = 1, z = 0.
        camera.orthographicSize = 12;
        GameObject go = Make("Game");
        // Game wakes inside AddComponent, before any Start, so UnitSpawner.Start finds it through
        // GetInstance.
        Game game = go.AddComponent<Game>();
        game.unitSpawner = go.AddComponent<UnitSpawner>();
        go.AddComponent<InGameSoundManager>();
        game.controller = touch ? go.AddComponent<ScreenTouchController>() : go.AddComponent<VirtualJoystickController>();
        GameUIManager ui = Make("UI").AddComponent<GameUIManager>();

        GameObject canvas = Canvas(720, 1280);
        TitlePopup title = Make("TitlePopup", canvas).AddComponent<TitlePopup>();
        // The whole title popup is a button: a click on TitlePopup calls OnTapScreen.
        Wire(title.gameObject, title.OnTapScreen);
        title.gameObject.AddComponent<PlayClipOnStart>().sound = SoundLibrary.Sound.ChickenPok;
        title.image_a = Make("TapToPlayA", title.gameObject).AddComponent<Image>();
        title.image_b = Make("TapToPlayB", title.gameObject).AddComponent<Image>();
        ui.goldDisplay = Display("GoldDisplay", canvas);
        ui.shopButton = Make("ShopButton", canvas);
        LoadSceneButton shop = ui.shopButton.AddComponent<LoadSceneButton>();
        shop.sceneName = "ShopScene";
        Wire(ui.shopButton, shop.OnButton);
        ui.socialButton = Wire(Make("SocialButton", canvas), ui.OnSocialButton).gameObject;
        ui.pauseButton = Make("PauseButton", canvas);
        Wire(ui.pauseButton, ui.pauseButton.AddComponent<PauseButton>().OnPause);
        ui.pausePopup = Make("PausePopup", canvas);
        // ResumeButton is a child of PausePopup, so it is active, and clickable by name, only
        // while the popup is.
        Wire(Make("ResumeButton", ui.pausePopup), ui.pausePopup.AddComponent<PausePopup>().OnResume);
        ui.summaryPopup = Make("SummaryPopup", canvas);
        SummaryPopup summary = ui.summaryPopup.AddComponent<SummaryPopup>();
        summary.tips = new[] { "Golden eggs buy new characters.", "Eat eggs before the gauge is full.", "Tap in the shop to unlock the rooster." };
        summary.textWhite = Make("TipWhite", ui.summaryPopup).AddComponent<Text>();
        summary.textBlack = Make("TipBlack", ui.summaryPopup).AddComponent<Text>();
        // RetryButton likewise answers clicks only while its popup is active.
        Wire(Make("RetryButton", ui.summaryPopup), summary.OnRetryButton);
        ui.virtualJoystickDisplay = Make("Joystick", canvas).AddComponent<VirtualJoystickDisplay>();
        ui.virtualJoystickDisplay.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 300);
        ui.virtualJoystickDisplay.canvas = canvas.GetComponent<Canvas>();
        // The cast holds because every GameObject here starts with a RectTransform.
        ui.virtualJoystickDisplay.carrot = (RectTransform)Make("Carrot", ui.virtualJoystickDisplay.gameObject).transform;
        game.hungerGuage = Make("HungerGauge", canvas).AddComponent<HungerGuage>();
        game.hungerGuage.gauge = Make("Fill", game.hungerGuage.gameObject).AddComponent<Image>();
        game.hungerGuage.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(Color.green, 0), new GradientColorKey(Color.red, 1) } };
        ui.cursor = Make("Cursor").AddComponent<DestinationCursor>();
    }

    static void BuildShopScene()
    {
        GameObject canvas = Canvas(640, 960);
        canvas.transform.localPosition = new Vector3(320, 480, 0);
        CameraSyncToCanvas sync = Make("CameraSync").AddComponent<CameraSyncToCanvas>();
        sync.canvas = canvas.GetComponent<RectTransform>();
        sync.toSync = Make("Camera").AddComponent<Camera>();
        GameObject shop = Make("Shop");
        CharacterSelectionPanel panel = shop.AddComponent<CharacterSelectionPanel>();
        CharacterUnlockUI unlock = shop.AddComponent<CharacterUnlockUI>();
        TitleUIManager title = shop.AddComponent<TitleUIManager>();

        panel.canvas = sync.canvas;
        // The object the "scroll" command moves.
        panel.contentsView = Make("Contents", canvas);
        CharacterInfoPanel info = panel.infoPanel = Make("InfoPanel", canvas).AddComponent<CharacterInfoPanel>();
        // The info panel holds these buttons, but their clicks go to the selection panel.
        info.startButton = Wire(Make("StartButton", canvas), panel.OnStartClick);
        info.buyButton = Wire(Make("BuyButton", canvas), panel.OnBuyClick);
        info.insufficientGoldMessage = Make("NotEnoughGold", canvas);
        info.insufficientTapMessage = Make("NotEnoughTaps", canvas);
        info.goldPriceDisplay = Display("GoldPrice", canvas);
        info.tapPriceDisplay = Display("TapsLeft", canvas);
        Wire(Make("TapArea", canvas), panel.OnTap);
        unlock.goldDisplay = Display("GoldDisplay", canvas);
        unlock.adsButton = Wire(Make("AdsButton", canvas), unlock.ShowAd);
        unlock.selectionPanel = panel;
        Wire(Make("BackButton", canvas), title.OnStartButton);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // A root object is destroyed at the next scene switch unless DontDestroyOnLoad keeps it;
        // with false, a new child stays at its parent's position.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    static GameObject Canvas(float width, float height)
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return canvas;
    }

    /// A button wired to its call in the scene, with the tap sound.
    static Button Wire(GameObject go, UnityAction call)
    {
        Button button = go.AddComponent<Button>();
        // Persistent listeners run before any the game adds at run time.
        button.onClick.AddPersistentListener(call);
        go.AddComponent<PlayClipOnClick>();
        return button;
    }

    static TextDisplay Display(string name, GameObject parent)
    {
        // Children are named after the display, so "GoldDisplay" gets "GoldDisplayText" and
        // "GoldDisplayShadow".
        TextDisplay display = Make(name, parent).AddComponent<TextDisplay>();
        display.textA = Make(name + "Text", display.gameObject).AddComponent<Text>();
        display.textB = Make(name + "Shadow", display.gameObject).AddComponent<Text>();
        return display;
    }
}
