/*
 * Keeps the player's gold, tap count, unlocked characters and selection: the first GetInstance
 * reads them from PlayerPrefs, later changes stay in memory, and Save writes all four back.
 */
using UnityEngine;

public class GameDataManager
{
    static GameDataManager instance;

    public int TotalGoldCollected { get; private set; }
    public int TotalTapped { get; private set; }
    /// <summary>
    /// One bit per unit, by its value in Unit.
    /// </summary>
    int unlocked;
    Unit selected;

    private GameDataManager()
    {
        TotalGoldCollected = PlayerPrefs.GetInt("Gold", 0);
        TotalTapped = PlayerPrefs.GetInt("Taps", 0);
        unlocked = PlayerPrefs.GetInt("Unlocked", 0);
        // With no saved selection, the hen is selected.
        selected = (Unit)PlayerPrefs.GetInt("Selected", (int)Unit.HenPlayable);
    }

    public static GameDataManager GetInstance()
    {
        if (instance == null)
            instance = new GameDataManager();

        return instance;
    }

    public bool IsUnlocked(Unit unit)
    {
        // The hen counts as unlocked whatever the bits say. Shift binds tighter than &:
        // ChickPlayable is 5, so it tests bit 1 << 5 = 32.
        return unit == Unit.HenPlayable || (unlocked & 1 << (int)unit) != 0;
    }

    public void UnlockUnit(Unit unit)
    {
        // Setting a bit twice changes nothing.
        unlocked |= 1 << (int)unit;
    }

    public Unit[] GetPlayableUnits()
    {
        // A fixed list in shop order, locked or not.
        return new Unit[] { Unit.HenPlayable, Unit.ChickPlayable, Unit.RoosterPlayable };
    }

    public Unit GetSelectedCharacter()
    {
        return selected;
    }

    public void CharacterSelected(Unit unit)
    {
        selected = unit;
    }

    public void RewardGoldEgg(int amount)
    {
        TotalGoldCollected += amount;
    }

    public void SpendGoldEgg(int amount)
    {
        TotalGoldCollected -= amount;
    }

    public void IncreaseTapCounter()
    {
        ++TotalTapped;
    }

    /// <summary>
    /// Nothing reaches the disk before this is called.
    /// </summary>
    public void Save()
    {
        // All four values are set before PlayerPrefs.Save writes them out.
        PlayerPrefs.SetInt("Gold", TotalGoldCollected);
        PlayerPrefs.SetInt("Taps", TotalTapped);
        PlayerPrefs.SetInt("Unlocked", unlocked);
        PlayerPrefs.SetInt("Selected", (int)selected);
        PlayerPrefs.Save();
    }
}
