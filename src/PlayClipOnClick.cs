/*
 * Plays the chosen sound through SoundLibrary; Start wires OnAction to a Button on the same object
 * when one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayClipOnClick : MonoBehaviour {
    public SoundLibrary.Sound sound;
	// Use this for initialization
	void Start () {
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnAction);
        }
    }
    
    public void OnAction()
    {
        SoundLibrary.PlaySoundClip(sound);
    }
}
