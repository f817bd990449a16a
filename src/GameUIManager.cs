/*
 * Switches the game scene's UI between idle, playing, paused and ended states by handling the Game
 * singleton's events, which Start subscribes to. When play starts, it hides the shop and social
 * buttons, shows the cursor or joystick that matches the controller type and hooks the player's
 * egg collection. The gold display then counts up from the saved total for each gold-tagged egg,
 * without changing the saved data.
 */
using UnityEngine;

public class GameUIManager : MonoBehaviour {
    public GameObject summaryPopup;
    public GameObject shopButton;
    public GameObject pausePopup;
    public GameObject socialButton;
    public DestinationCursor cursor;
    public GameObject pauseButton;
    public VirtualJoystickDisplay virtualJoystickDisplay;

    public TextDisplay goldDisplay;

    Me localPlayer;
    int startAmount;

    void HideInGameUIs()
    {
        pauseButton.SetActive(false);
        cursor.gameObject.SetActive(false);
        virtualJoystickDisplay.gameObject.SetActive(false);
    }

    void ShowInGameUIs()
    {
        pauseButton.SetActive(true);
        // Only the widget that matches the active controller is shown; any other controller type
        // gets neither.
        if (Game.GetInstance().controller is ScreenTouchController)
        {
            cursor.gameObject.SetActive(true);
        }
        if (Game.GetInstance().controller is VirtualJoystickController)
        {
            virtualJoystickDisplay.gameObject.SetActive(true);
        }
    }

	void Start () {
        summaryPopup.SetActive(false);
        pausePopup.SetActive(false);
        HideInGameUIs();      

        goldDisplay.SetText(GameDataManager.GetInstance().TotalGoldCollected.ToString());

        Game.GetInstance().OnStart += Game_OnStart;
        Game.GetInstance().OnPause += Game_OnPause;
        Game.GetInstance().OnResume += Game_OnResume;
        Game.GetInstance().OnEnd += Game_OnEnd;
    }

    private void Game_OnStart(Me me)
    {
        localPlayer = me;

        shopButton.SetActive(false);        
        socialButton.SetActive(false);
        ShowInGameUIs();

        if (Game.GetInstance().controller is ScreenTouchController)
        {
            cursor.AttachController(Game.GetInstance().controller as ScreenTouchController);
        }

        if (Game.GetInstance().controller is VirtualJoystickController)
        {
            virtualJoystickDisplay.AttachController(Game.GetInstance().controller as VirtualJoystickController);
        }

        // This is a snapshot of the saved total; Me_OnCollectEgg adds to this copy for display
        // only.
        startAmount = GameDataManager.GetInstance().TotalGoldCollected;
        me.OnCollectEgg += Me_OnCollectEgg;
    }

    private void Game_OnPause()
    {
        HideInGameUIs();
        pausePopup.SetActive(true);
    }

    private void Game_OnResume()
    {
        ShowInGameUIs();
        pausePopup.SetActive(false);
    }

    private void Game_OnEnd()
    {
        // Relies on Game_OnStart having run, because localPlayer is set there.
        localPlayer.OnCollectEgg -= Me_OnCollectEgg;
        HideInGameUIs();
        summaryPopup.SetActive(true);
    }

    private void Me_OnCollectEgg(GameObject obj)
    {
        // Only gold eggs change the count: a saved 12 plus two gold eggs shows 14.
        if (obj.tag == Constants.TagEggGold)
        {
            ++startAmount;
            goldDisplay.SetText(startAmount.ToString());
        }
    }	

    public void OnSocialButton()
    {
        SocialManager.GetInstance().ShowPlatformDependentScreen();
    }
}
