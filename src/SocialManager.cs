/*
 * Lazily created singleton for the platform social service. Construction starts user
 * authentication, and a successful login loads the achievements into list. On every call,
 * CheckAchived reports gold-egg progress to three achievements, plus an unlock achievement when
 * ChickPlayable is unlocked, and each report logs its result. ShowPlatformDependentScreen opens
 * the platform's achievement screen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialManager
{
    static SocialManager instance;
    IAchievement[] list;

    string achv_unlockchicken = "YOUR_ACHIEVEMENT_ID_UNLOCK_CHICKEN";
    string achv_totalgoldenegg1 = "YOUR_ACHIEVEMENT_ID_GOLDEN_EGG"; 
    string achv_totalgoldenegg10 = "YOUR_ACHIEVEMENT_ID_GOLDEN_EGG_10";
    string achv_totalgoldenegg100 = "YOUR_ACHIEVEMENT_ID_GOLDEN_EGG_100";

    private SocialManager()
    {
        // ProcessAuthentication receives the outcome through the callback.
        Social.localUser.Authenticate(ProcessAuthentication);
    }


    public static SocialManager GetInstance()
    {
        // The first GetInstance call builds the instance and so starts authentication; later calls
        // return the same instance.
        if (instance == null)
            instance = new SocialManager();

        return instance;
    }

    void ProcessAuthentication(bool success)
    {

        if (success)
        {
            Debug.Log("Authenticated, checking achievements");
            Social.LoadAchievements(ProcessLoadedAchievements);
        }
        else
            Debug.Log("Failed to authenticate");
    }

    void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        // A null or empty result leaves list unchanged.
        if (achievements == null || achievements.Length == 0)
            Debug.Log("Error: no achievements found");
        else
        {
            Debug.Log("Got " + achievements.Length + " achievements");
            list = achievements;
        }
    }

    /// <summary>
    /// Linear search by id that returns null when no list has been loaded or no entry matches.
    /// </summary>
    IAchievement FindAchivementById(string id)
    {
        if (list != null)
        {
            for (int i = 0; i < list.Length; ++i)
            {
                if (list[i].id == id)
                {
                    return list[i];
                }
            }
        }
        return null;
    }


    public void CheckAchived()
    {
        GameDataManager gdm = GameDataManager.GetInstance();

        if (gdm.IsUnlocked(Unit.ChickPlayable))
        {
            // Reports the full 100 percent when the unit is unlocked; nothing is reported
            // otherwise.
            Social.ReportProgress(achv_unlockchicken, 100.0f, (bool result) =>
            {
                if (result)
                    Debug.Log("Successfully reported unlockchicken progress");
                else
                    Debug.Log("Failed to report achievement");
            });
        }

        // Each achievement gets the gold total as a percent of its own target: 1 gold is 100% of
        // the 1-egg achievement, 10% of the 10-egg one and 1% of the 100-egg one.
        Social.ReportProgress(achv_totalgoldenegg1, gdm.TotalGoldCollected * 100, (bool result) =>
        {
            if (result)
                Debug.Log("Successfully reported totalgoldenegg1 progress");
            else
                Debug.Log("Failed to report achievement");
        });

        // With 5 gold collected, the three reports send 500, 50 and 5 percent.
        Social.ReportProgress(achv_totalgoldenegg10, gdm.TotalGoldCollected * 10, (bool result) =>
        {
            if (result)
                Debug.Log("Successfully reported totalgoldenegg10 progress");
            else
                Debug.Log("Failed to report achievement");
        });

        Social.ReportProgress(achv_totalgoldenegg100, gdm.TotalGoldCollected * 1, (bool result) =>
        {
            if (result)
                Debug.Log("Successfully reported totalgoldenegg100 progress");
            else
                Debug.Log("Failed to report achievement");
        });
    }

    public void ShowPlatformDependentScreen()
    {
        Social.ShowAchievementsUI();
    }

}
