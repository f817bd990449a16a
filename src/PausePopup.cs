/*
 * Resumes the game when the pause popup's resume handler is called.
 */
using UnityEngine;

public class PausePopup : MonoBehaviour {	
	
	public void OnResume()
    {
        Game.GetInstance().Resume();
    }
}
