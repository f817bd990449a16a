/*
 * Alternates between two images every 0.8 seconds while the title popup is shown; a tap hides the
 * popup and starts the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TitlePopup : MonoBehaviour {
    public Image image_a;
    public Image image_b;
    // Use this for initialization
    void Start () {
        StartCoroutine(HighlightTapToPlay());
    }

    IEnumerator HighlightTapToPlay()
    {
        while (true)
        {
            image_a.enabled = true;
            image_b.enabled = false;
            
            yield return new WaitForSeconds(0.8f);

            image_a.enabled = false;
            image_b.enabled = true;

            yield return new WaitForSeconds(0.8f);
        }
    }

    public void OnTapScreen()
    {
        // Deactivating the object also stops the blinking coroutine, so the endless loop ends
        // here.
        gameObject.SetActive(false);
        Game.GetInstance().Go();
    }
}
