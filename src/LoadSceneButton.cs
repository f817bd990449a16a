/*
 * Loads the scene named in sceneName when its button handler runs.
 */
using UnityEngine;

public class LoadSceneButton : MonoBehaviour {
    public string sceneName;
    public void OnButton()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
    }
}
