/*
 * Shows one character in the shop row as a scaled 3D model, together with either a start button or
 * a price with a buy button or a shortfall message. SetCharacter must run first, because
 * SetHighLight reads the model and its ShopData. Highlighting enlarges the model and chooses which
 * widgets to show from the unlock state, the currency and the player's totals. Removing the
 * highlight shrinks the model and strips the buy listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterInfoPanel : MonoBehaviour {
    ShopData data;
    GameObject model;
    Unit unit;

    public Button startButton;
    public Button buyButton;
    public GameObject insufficientGoldMessage;
    public GameObject insufficientTapMessage;
    public TextDisplay goldPriceDisplay;
    public TextDisplay tapPriceDisplay;

    public void SetCharacter(Unit unit, bool unlocked = false)
    {
        this.unit = unit;
        // The model is parented with worldPositionStays false, so it sits in the panel's local
        // space; 80 is its resting scale and 120 its highlighted scale.
        model = UnitFactory.CreateUnit(unit, Vector3.zero, Quaternion.Euler(10f,190f,0), true);
        model.transform.SetParent(transform, false);
        model.transform.localScale = new Vector3(80f, 80f, 80f);
        data = model.GetComponent<ShopData>();

    }

    public void SetHighLight(bool value)
    {
        if (value)
        {
            model.transform.localScale = new Vector3(120f, 120f, 120f);

            if (GameDataManager.GetInstance().IsUnlocked(unit))
            {
                HideAllUIs();
                startButton.gameObject.SetActive(true);
            }
            else if (data.currency == ShopData.ECurrency.Gold)
            {
                HideAllUIs();
                goldPriceDisplay.gameObject.SetActive(true);
                if (GameDataManager.GetInstance().TotalGoldCollected < data.amount)
                {
                    insufficientGoldMessage.SetActive(true);
                }
                else
                {
                    buyButton.gameObject.SetActive(true);
                    // Removing the listener first keeps only one attached when SetHighLight(true)
                    // runs again, for example through RefreshUI.
                    buyButton.onClick.RemoveListener(OnBuyButton);
                    buyButton.onClick.AddListener(OnBuyButton);
                }
                goldPriceDisplay.SetText(data.amount.ToString());
            }
            else
            {
                HideAllUIs();
                tapPriceDisplay.gameObject.SetActive(true);
                if (GameDataManager.GetInstance().TotalTapped < data.amount)
                {
                    insufficientTapMessage.SetActive(true);
                }
                else
                {
                    buyButton.gameObject.SetActive(true);
                }
                // Remaining taps are floored at zero: a price of 100 with 30 taps shows 70, and
                // with 150 taps it shows 0.
                int left = Mathf.Max(data.amount - GameDataManager.GetInstance().TotalTapped , 0);
                tapPriceDisplay.SetText(left.ToString());
            }     
        }
        else
        {
            model.transform.localScale = new Vector3(80f, 80f, 80f);
            buyButton.onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Each highlight branch calls this first, so only that branch's widgets stay visible.
    /// </summary>
    void HideAllUIs()
    {
        insufficientTapMessage.SetActive(false);
        tapPriceDisplay.gameObject.SetActive(false);
        insufficientGoldMessage.SetActive(false);
        goldPriceDisplay.gameObject.SetActive(false);
        buyButton.gameObject.SetActive(false);
        startButton.gameObject.SetActive(false);
    }

    void OnBuyButton()
    {
        if (data.currency == ShopData.ECurrency.Gold)
        {
            GameDataManager.GetInstance().SpendGoldEgg(data.amount);
        }
    }
}
