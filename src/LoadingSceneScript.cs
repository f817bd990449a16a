using UnityEngine;
using System.Collections;

public class LoadingSceneScript : MonoBehaviour {
    
    IEnumerator Start()
    {
        AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("GameScene");
        // Activation is held back so the scene cannot switch before the wait below.
        asyncLoad.allowSceneActivation = false;

        // This line waits for 1 second before executing the next line in the coroutine.
        yield return new WaitForSeconds(1);

        // Unity stops loading progress at 0.9 while activation is disabled, so this waits for the
        // load to finish.
        while (asyncLoad.progress < 0.9f)
        {
            yield return null;
        }

        asyncLoad.allowSceneActivation = true;
    }
}
