/*
 * Static sound helper: Init creates one persistent AudioSource, and PlaySoundClip maps a Sound
 * value to a clip loaded from Resources and plays it as a one-shot. Init must run before any
 * PlaySoundClip call that finds a clip, because source is null until then.
 */
using UnityEngine;

public class SoundLibrary : MonoBehaviour {
    public enum Sound
    {
        /// <summary>
        /// Values are explicit, and the gameplay sounds are numbered from 10.
        /// </summary>
        BtnTap = 0,

        //Gameplay
        ChickenPok = 10,
        Boom = 11,
        Cut = 12,
        PlayerDown = 13,
        EatEgg = 14,
    };

    static AudioSource source = null;

    public static void Init()
    {
        CreateAudioSource();
    }

    static void CreateAudioSource()
    {
        GameObject go = new GameObject();
        // Kept across scene loads, so one source serves every scene.
        GameObject.DontDestroyOnLoad(go);
        go.name = "AudioSource";
        source = go.AddComponent<AudioSource>();
    }

    public static void PlaySoundClip(Sound sound)
    {
        AudioClip clip = GetAudioClip(sound);
        // A null clip, from a value with no case or from a missing resource, is skipped silently.
        if (clip != null)
        {
            SoundLibrary.source.PlayOneShot(clip);
        }
    }

    static AudioClip GetAudioClip(Sound sound)
    {
        AudioClip clip = null;

        switch (sound)
        {
            case Sound.BtnTap:
                // Clips are loaded on each play and are not cached here.
                clip = Resources.Load<AudioClip>("Sounds/BUTTON_Clean_Tap_mono");
                break;

            case Sound.ChickenPok:
                clip = GetRandomChickenPok();
                break;

            case Sound.Boom:
                clip = Resources.Load<AudioClip>("Sounds/POP_Mouth_mono");
                break;

            case Sound.Cut:
                clip = Resources.Load<AudioClip>("Sounds/UI_Click_Cut_mono");
                break;

            case Sound.PlayerDown:
                clip = Resources.Load<AudioClip>("Sounds/DM-CGS-43");
                break;

            case Sound.EatEgg:
                clip = Resources.Load<AudioClip>("Sounds/DM-CGS-21");
                break;
        }

        return clip;
    }
    
    static AudioClip GetRandomChickenPok()
    {
        // The first five clips each get a 16 percent band and the last gets the remaining 20: a
        // roll of 0.5 falls in [0.48, 0.64) and picks the soft cluck.
        float rand = Random.value;

        if (rand < 0.16f)
        {
            return Resources.Load<AudioClip>("Sounds/chicken_2_bwak_02");
        }
        else  if (rand < 0.32f)
        {
            return Resources.Load<AudioClip>("Sounds/chicken_2_bwak_hurt_01");
        }
        else if (rand < 0.48f)
        {
            return Resources.Load<AudioClip>("Sounds/chicken_2_bwak_hurt_02");
        }
        else if (rand < 0.64f)
        {
            return Resources.Load<AudioClip>("Sounds/chicken_2_cluck_bwak_soft_05");
        }
        else if (rand < 0.8f)
        {
            return Resources.Load<AudioClip>("Sounds/chicken_2_cluck_bwak_strong_05");
        }
        else
        {
            return Resources.Load<AudioClip>("Sounds/chicken_cluck_bwak_single_01");
        }
    }
}
