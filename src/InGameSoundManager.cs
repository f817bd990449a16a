/*
 * Plays sound effects for game events: a chick-type spawn plays ChickenPok and an egg-type spawn
 * plays Boom. Once the game starts, the player's death and egg collection play their own clips.
 * Start hooks the spawn events, and the player events are hooked only when OnStart delivers the
 * player.
 */
using UnityEngine;

public class InGameSoundManager : MonoBehaviour {
    Me linkedMe;

	void Start () {
        Game.GetInstance().OnStart += Handle_OnStart;
        Game.GetInstance().unitSpawner.OnSpawn += UnitSpawner_OnSpawn;
	}

    private void UnitSpawner_OnSpawn(GameObject obj)
    {
        if (obj.tag == Constants.TagChick || obj.tag == Constants.TagChickGold)
        {
            SoundLibrary.PlaySoundClip(SoundLibrary.Sound.ChickenPok);
        }
        else if (obj.tag == Constants.TagEgg || obj.tag == Constants.TagEggGold)
        {
            SoundLibrary.PlaySoundClip(SoundLibrary.Sound.Boom);
        }
    }

    private void Handle_OnStart(Me obj)
    {
        linkedMe = obj;
        linkedMe.OnDead += Obj_OnDead;
        linkedMe.OnCollectEgg += Obj_OnCollectEgg;
    }

    private void Obj_OnDead(bool obj)
    {
        SoundLibrary.PlaySoundClip(SoundLibrary.Sound.PlayerDown);
    }

    private void Obj_OnCollectEgg(GameObject obj)
    {
        SoundLibrary.PlaySoundClip(SoundLibrary.Sound.EatEgg);
    }
}
