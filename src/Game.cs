/*
 * Runs one round: Go makes the selected character, hands it to the controller and hunger gauge,
 * listens for its eggs and death, then raises OnStart; Pause and Resume freeze and restore game
 * time; a death saves the data and raises OnEnd.
 */
using UnityEngine;

public class Game : MonoBehaviour {
    static Game instance;

    public Controller controller;
    public UnitSpawner unitSpawner;
    public HungerGuage hungerGuage;

    public event System.Action<Me> OnStart;
    public event System.Action OnPause;
    public event System.Action OnResume;
    public event System.Action OnEnd;

    /// <summary>
    /// The game of the current scene.
    /// </summary>
    public static Game GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        // The latest Game to wake becomes the one GetInstance returns.
        instance = this;
    }

    public void Go()
    {
        Me me = UnitFactory.CreateUnit(GameDataManager.GetInstance().GetSelectedCharacter(), Vector3.zero, Quaternion.identity, false).GetComponent<Me>();
        controller.me = me;
        hungerGuage.AttachMe(me);
        me.OnCollectEgg += Me_OnCollectEgg;
        me.OnDead += Me_OnDead;
        OnStart(me);
    }

    public void Pause()
    {
        // Zero time scale makes each frame's deltaTime zero, so movement, hunger and timed waits
        // stop.
        Time.timeScale = 0;
        OnPause();
    }

    public void Resume()
    {
        Time.timeScale = 1;
        OnResume();
    }

    private void Me_OnCollectEgg(GameObject egg)
    {
        if (egg.tag == Constants.TagEggGold)
        {
            GameDataManager.GetInstance().RewardGoldEgg(1);
        }
    }

    private void Me_OnDead(bool starved)
    {
        GameDataManager.GetInstance().Save();
        SocialManager.GetInstance().CheckAchived();
        OnEnd();
    }
}
