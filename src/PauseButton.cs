/*
 * Pauses the game from a button, or when the application is sent to the background.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {	
	
    public void OnPause()
    {
        Game.GetInstance().Pause();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            OnPause();
        }
    }
}
