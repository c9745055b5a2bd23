/*
 * Loads sceneName on demand, first restoring Time.timeScale to 1 so that leaving a paused game
 * does not carry the freeze into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene : MonoBehaviour
{
    public string sceneName;
    public void ChangeScene()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(sceneName);
    }
}
