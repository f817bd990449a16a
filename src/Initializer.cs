/*
 * Creates the ad and social singletons and the shared audio source, then loads the loading scene.
 */
using UnityEngine;

public class Initializer : MonoBehaviour
{
    private void Start()
    {
        AdsManager.GetInstance();
        SocialManager.GetInstance();
        SoundLibrary.Init();

        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
    }
}
