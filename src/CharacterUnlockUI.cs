/*
 * Shows the gold total and an ad button that appears only once an ad is ready. A finished ad
 * grants 8 gold, saves, updates the display and refreshes the selection panel, so prices and buy
 * buttons reflect the new total. Success and failure both hide the button and wait for the next
 * ad.
 */
using UnityEngine;
using System.Collections;

public class CharacterUnlockUI : MonoBehaviour {

    public TextDisplay goldDisplay;
    public UnityEngine.UI.Button adsButton;
    public CharacterSelectionPanel selectionPanel;

    int rewardAmount = 8;

    void Start()
    {
        goldDisplay.SetText(GameDataManager.GetInstance().TotalGoldCollected.ToString());
        LoadAds();
    }

    void LoadAds()
    {
        adsButton.gameObject.SetActive(false);
        StartCoroutine(WaitForAd());
    }

    IEnumerator WaitForAd()
    {
        while (!AdsManager.GetInstance().IsReady())
            yield return null;

        adsButton.gameObject.SetActive(true);
    }

    public void ShowAd()
    {
        AdsManager.GetInstance().ShowAds(AdFinished, Failed);
    }
	
    void AdFinished()
    {
        GameDataManager.GetInstance().RewardGoldEgg(rewardAmount);
        GameDataManager.GetInstance().Save();
        goldDisplay.SetText(GameDataManager.GetInstance().TotalGoldCollected.ToString());

        selectionPanel.RefreshUI();

        LoadAds();
    }

    void Failed()
    {
        LoadAds();
    }
}
