using UnityEngine.Advertisements;

public class AdsManager
{
    static AdsManager instance;

    /// <summary>
    /// These ids must match the game and placement configured on the ads service.
    /// </summary>
    string gameId = "YOUR_GAME_ID";
    string rewardedPlacementId = "rewardedVideo";

    private AdsManager()
    {
        Advertisement.Initialize(gameId);
    }

    public static AdsManager GetInstance()
    {
        if (instance == null)
            instance = new AdsManager();

        return instance;
    }

    public bool IsReady()
    {
        return Advertisement.IsReady(rewardedPlacementId);
    }

    /// <summary>
    /// Only an ad watched to the end counts; a skipped one fails like an error.
    /// </summary>
    public void ShowAds(System.Action onFinished, System.Action onFailed)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = (ShowResult result) =>
        {
            if (result == ShowResult.Finished)
                onFinished();
            else
                onFailed();
        };
        Advertisement.Show(rewardedPlacementId, options);
    }
}
