using UnityEngine;

public class PlayClipOnStart : MonoBehaviour {

    public SoundLibrary.Sound sound;
	// Use this for initialization
	public void Start () {
        // Plays once when the component starts; public so it can be triggered again by hand.
        SoundLibrary.PlaySoundClip(sound);
	}
}
