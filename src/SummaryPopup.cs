/*
 * Shows a random tip, prefixed with "Tip!", on both text fields, and reloads the loading scene on
 * retry.
 */
using UnityEngine;
using UnityEngine.UI;

public class SummaryPopup : MonoBehaviour {
    public string[] tips;
    public Text textWhite;
    public Text textBlack;


    void Start()
    {
        // The integer Range excludes its maximum, so tips needs at least one entry.
        int index = Random.Range(0, tips.Length);

        string text = tips[index];
        textWhite.text = "Tip!\n" + text;
        textBlack.text = "Tip!\n" + text;
    }

    public void OnRetryButton()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
    }
}
