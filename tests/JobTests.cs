/*
 * Plays the game end to end through Host commands (boot, wait, press, release, click, scroll,
 * background, foreground) and checks the scenes, named objects, printed sound and scene lines, the
 * hen's position and hunger, saved PlayerPrefs values and achievements. The constructor runs
 * before every test: it captures console output, wipes PlayerPrefs and rebuilds the
 * GameDataManager singleton through reflection, so each test starts with no saved data and a new
 * manager. Small helpers find objects by name, and StartRound boots the game and dismisses the
 * title once the loading delay has passed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time: the engine's state is static.
public class JobTests
{
    /// <summary>
    /// Console output is redirected here so tests can search for the "scene:", "sound:" and
    /// "achievement:" lines that the engine and the stubs print.
    /// </summary>
    StringWriter output = new StringWriter();
    GameDataManager data;

    public JobTests()
    {
        Console.SetOut(output);
        // Prefs are cleared before FreshData because a new manager picks up whatever was saved, as
        // SavedDataSurvivesARestart shows, so gold or unlocks from an earlier test would otherwise
        // come back.
        PlayerPrefs.DeleteAll();
        data = FreshData();
    }

    static GameDataManager FreshData()
    {
        // Nulling the private static instance field makes GetInstance build a new manager instead
        // of returning the previous test's one.
        typeof(GameDataManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return GameDataManager.GetInstance();
    }

    static void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
    static GameObject Find(string name) => Host.Find(name);
    /// <summary>
    /// The display name gets "Text" appended, so "GoldDisplay" reads the Text component of the
    /// object named "GoldDisplayText".
    /// </summary>
    static string Text(string display) => Find(display + "Text").GetComponent<Text>().text;
    static Me Hen => Find("HenPlayable").GetComponent<Me>();
    string Printed => output.ToString();

    static void StartRound(bool touch = false)
    {
        // Passing true selects touch-to-move control, which the touch test uses. False keeps the
        // joystick.
        Host.Boot(touch);
        // A wait of 1.1 s gets past loading, which the boot test shows is still on screen at 0.9 s
        // and gone by 1.1 s. The title popup is then clicked to start the round.
        Run("wait 1.1", "click TitlePopup");
    }

    /// Out of the spawn area (8 units and the reach of 1), only the eggs a test places are eaten.
    static Vector3 WalkOutOfSpawnArea()
    {
        // The joystick walks the hen about 5 units along z per second, so holding it for 2 s moves
        // it roughly 10 units, past the spawn area.
        Run("press 540 800", "wait 2", "release");
        return Hen.transform.position;
    }

    [Fact]
    public void BootGoesThroughLoadingToABlinkingTitle()
    {
        Host.Boot(false);
        // The test waits 0.9 s and then another 0.2 s to fence the scene change between those two
        // times.
        Run("wait 0.9");
        Assert.Contains("scene: LoadingScene", Printed);
        Assert.DoesNotContain("scene: GameScene", Printed);
        Run("wait 0.2");
        Assert.Contains("scene: GameScene", Printed);
        Assert.Contains("sound: chicken", Printed);
        // The two tap-to-play images alternate: A is shown first, and B replaces it after a
        // further 0.8 s.
        Image a = Find("TapToPlayA").GetComponent<Image>(), b = Find("TapToPlayB").GetComponent<Image>();
        Assert.True(a.enabled && !b.enabled);
        Run("wait 0.8");
        Assert.True(!a.enabled && b.enabled);
        Run("click TitlePopup");
        Assert.Contains("sound: BUTTON_Clean_Tap_mono", Printed);
        Assert.Null(Find("TitlePopup"));
        Assert.NotNull(Find("HenPlayable"));
    }

    [Fact]
    public void JoystickWalksTheCharacterWhileHeld()
    {
        StartRound();
        Assert.NotNull(Find("PauseButton"));
        Assert.Null(Find("ShopButton"));
        Assert.Null(Find("SocialButton"));
        Assert.Null(Find("Cursor"));
        // Pressing at 540,800 holds the joystick straight forward. After 1 s x is still 0, z is
        // near 5, and the carrot knob sits 60 up.
        Run("press 540 800", "wait 1");
        Vector3 walked = Hen.transform.position;
        Assert.Equal(0, walked.x);
        Assert.InRange(walked.z, 4.5f, 5.5f);
        Assert.Equal(60, Find("Carrot").transform.localPosition.y, 0.01f);
        // After release the hen stays where it stopped and the knob springs back to the centre.
        Run("release", "wait 1");
        Assert.Equal(walked, Hen.transform.position);
        Assert.Equal(Vector3.zero, Find("Carrot").transform.localPosition);
    }

    [Fact]
    public void TouchSendsTheCharacterToTheTouchedGround()
    {
        StartRound(true);
        // A tap at screen 740,1160 lands on the ground at (2.5, 0, 2.5). The hen reaches it within
        // 1 s and the cursor marks it. Comparing one-decimal strings tolerates small float error.
        Run("press 740 1160", "release", "wait 1");
        Assert.Equal("(2.5, 0.0, 2.5)", Hen.transform.position.ToString());
        Assert.Equal("(2.5, 0.0, 2.5)", Find("Cursor").transform.position.ToString());
    }

    [Fact]
    public void EggsInReachAreEatenAndGoldenOnesPay()
    {
        StartRound();
        Vector3 away = WalkOutOfSpawnArea();
        // Hunger rises over 4 s. The gauge shows it twice over: the fill amount and the fill's red
        // channel both equal the hunger level.
        Run("wait 4");
        Assert.Contains("sound: POP_Mouth_mono", Printed);
        float hunger = Hen.GetHungerLevel();
        Image fill = Find("Fill").GetComponent<Image>();
        Assert.Equal(hunger, fill.fillAmount, 0.01f);
        Assert.Equal(hunger, fill.color.r, 0.01f);
        // The gauge is expected to track the hen on screen at y = 960 + z·80. For example z = 10
        // gives 1760, at fixed x 540 and depth 20.
        Assert.Equal(new Vector3(540, 960 + away.z * 80, 20), Find("HungerGauge").transform.position);

        // The egg is 0.9 units away, inside the reach of 1, so it is eaten within 0.1 s and lowers
        // hunger by 0.2 to 0.25.
        UnitFactory.CreateUnit(Unit.Egg, away + new Vector3(0.9f, 0, 0), Quaternion.identity, false);
        Run("wait 0.1");
        Assert.InRange(Hen.GetHungerLevel(), hunger - 0.25f, hunger - 0.2f);
        Assert.Contains("sound: DM-CGS-21", Printed);

        // A golden egg brings hunger back to about 0 and adds one gold, which GoldDisplay shows.
        UnitFactory.CreateUnit(Unit.EggGold, away, Quaternion.identity, false);
        Run("wait 0.1");
        Assert.InRange(Hen.GetHungerLevel(), 0, 0.01f);
        Assert.Equal(1, data.TotalGoldCollected);
        Assert.Equal("1", Text("GoldDisplay"));
    }

    [Fact]
    public void StarvingEndsTheRoundSavesAndReportsThenRetryPlaysAgain()
    {
        StartRound();
        // One golden egg is dropped right on the hen after it walks away, so exactly one gold is
        // earned before it starves.
        UnitFactory.CreateUnit(Unit.EggGold, WalkOutOfSpawnArea(), Quaternion.identity, false);
        // After 30 s with nothing more to eat the round ends. The summary popup shows, the end
        // sound plays only once, and the gold is already saved.
        Run("wait 30");
        Assert.NotNull(Find("SummaryPopup"));
        Assert.StartsWith("Tip!\n", Find("TipWhite").GetComponent<Text>().text);
        Assert.Single(Regex.Matches(Printed, "sound: DM-CGS-43"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gold", -1));
        IAchievement[] achievements = null;
        Social.LoadAchievements(loaded => achievements = loaded);
        // One golden egg counts as 1 of 1, 1 of 10 and 1 of 100, giving 100, 10 and 1 percent.
        double Percent(string id) => achievements.Single(a => a.id == id).percentCompleted;
        Assert.Equal(100, Percent("YOUR_ACHIEVEMENT_ID_GOLDEN_EGG"));
        Assert.Equal(10, Percent("YOUR_ACHIEVEMENT_ID_GOLDEN_EGG_10"));
        Assert.Equal(1, Percent("YOUR_ACHIEVEMENT_ID_GOLDEN_EGG_100"));

        // Retry returns to the title. After the loading delay the social button lists achievements
        // through the stub, which prints them.
        Run("click RetryButton", "wait 1.1", "click SocialButton");
        Assert.Contains("achievement: YOUR_ACHIEVEMENT_ID_GOLDEN_EGG_100 1%", Printed);
        Run("click TitlePopup");
        Assert.NotNull(Find("HenPlayable"));
    }

    [Fact]
    public void PauseByButtonOrBackgroundStopsTimeUntilResumed()
    {
        StartRound();
        float hunger = Hen.GetHungerLevel();
        // While paused, holding the joystick for 1 s neither moves the hen nor raises hunger.
        Run("click PauseButton", "press 540 800", "wait 1");
        Assert.NotNull(Find("PausePopup"));
        Assert.Equal(Vector3.zero, Hen.transform.position);
        Assert.Equal(hunger, Hen.GetHungerLevel());
        Run("click ResumeButton", "wait 0.1");
        Assert.Null(Find("PausePopup"));
        Assert.NotEqual(Vector3.zero, Hen.transform.position);
        // Sending the app to the background and back opens the pause popup with timeScale at 0
        // until Resume sets it to 1.
        Run("background", "foreground");
        Assert.NotNull(Find("PausePopup"));
        Assert.Equal(0, Time.timeScale);
        Run("click ResumeButton");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ShopSellsTheHighlightedCharacterForGoldAndStartsWithAnUnlockedOne()
    {
        Host.Boot(false);
        // Ten gold is granted before the shop opens, exactly the price of the character at scroll
        // -520.
        data.RewardGoldEgg(10);
        Run("wait 1.1", "click ShopButton");
        Assert.Equal(3, Player.Active().Count(o => o.name == "InfoPanel(Clone)"));
        Assert.NotNull(Find("StartButton"));
        Assert.Contains("sound: UI_Click_Cut_mono", Printed);
        // Scrolling to -520 highlights the 10-gold character and hides Start. Later steps show
        // that -320 highlights the unlocked hen and -720 the tap-unlocked rooster.
        Run("scroll -520");
        Assert.Equal("10", Text("GoldPrice"));
        Assert.Null(Find("StartButton"));
        // Moving the highlight away clears the buy button's listeners; buying on return must still charge.
        Run("scroll -320", "scroll -520", "click BuyButton", "click TitlePopup");
        Assert.Equal(0, data.TotalGoldCollected);
        Assert.True(data.IsUnlocked(Unit.ChickPlayable));
        Assert.NotNull(Find("ChickPlayable"));

        // A second boot with the chick unlocked checks that leaving and re-entering the shop still
        // offers Start on the hen, and that starting spawns it.
        Host.Boot(false);
        Run("wait 1.1", "click ShopButton", "click BackButton", "wait 1.1", "click ShopButton");
        Assert.NotNull(Find("StartButton"));
        Run("scroll -320", "click StartButton", "click TitlePopup");
        Assert.NotNull(Find("HenPlayable"));
    }

    [Fact]
    public void TapsUnlockTheRoosterWithoutSpendingGold()
    {
        Host.Boot(false);
        Run("wait 1.1", "click ShopButton", "scroll -720");
        Assert.Equal("100", Text("TapsLeft"));
        Assert.NotNull(Find("NotEnoughTaps"));
        // Each click on the tap area counts once, so 100 clicks bring the counter from 100 to 0.
        for (int i = 0; i < 100; i++) Run("click TapArea");
        Assert.Equal("0", Text("TapsLeft"));
        // The taps are not yet in PlayerPrefs (the -1 default comes back), and they are stored
        // only after the further 1.1 s wait.
        Assert.Equal(-1, PlayerPrefs.GetInt("Taps", -1));
        Run("wait 1.1");
        Assert.Equal(100, PlayerPrefs.GetInt("Taps", -1));
        // The rooster is paid for with taps, so the gold total stays at 0.
        Run("click BuyButton");
        Assert.True(data.IsUnlocked(Unit.RoosterPlayable));
        Assert.Equal(0, data.TotalGoldCollected);
    }

    [Fact]
    public void WatchedAdGivesEightGoldAndRefreshesTheShop()
    {
        Host.Boot(false);
        // The ads stub always finishes once initialized, so one ad pays 8 gold, saved at once.
        // Eight is below the price of 10, so NotEnoughGold shows. A second ad makes 16, and Buy
        // appears.
        Run("wait 1.1", "click ShopButton", "scroll -520", "click AdsButton");
        Assert.Equal("8", Text("GoldDisplay"));
        Assert.Equal(8, PlayerPrefs.GetInt("Gold", -1));
        Assert.NotNull(Find("NotEnoughGold"));
        Run("click AdsButton");
        Assert.NotNull(Find("BuyButton"));
    }

    [Fact]
    public void SavedDataSurvivesARestart()
    {
        data.RewardGoldEgg(3);
        data.IncreaseTapCounter();
        data.UnlockUnit(Unit.ChickPlayable);
        data.CharacterSelected(Unit.ChickPlayable);
        data.Save();
        // Nulling PlayerPrefs' private values field drops its cached values, so the fresh manager
        // can only see what Save stored.
        typeof(PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameDataManager restarted = FreshData();
        // The expected tuple is 3 gold, 1 tap, the chick unlocked, the rooster still locked and
        // the chick selected.
        Assert.Equal((3, 1, true, false, Unit.ChickPlayable), (restarted.TotalGoldCollected, restarted.TotalTapped,
            restarted.IsUnlocked(Unit.ChickPlayable), restarted.IsUnlocked(Unit.RoosterPlayable), restarted.GetSelectedCharacter()));
    }
}
