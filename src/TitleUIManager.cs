/*
 * The start button handler loads the loading scene.
 */
using UnityEngine;

public class TitleUIManager : MonoBehaviour {

	public void OnStartButton()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
    }
}
