/*
 * Loads sceneName automatically delay seconds after this object starts. Invoke runs on scaled
 * time, so a timeScale of 0 holds the change back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneAutoChange : MonoBehaviour
{
    public string sceneName;
    public float delay = 6f;

    void Start()
    {
        Invoke("ChangeScene", delay);
    }

    void ChangeScene()
    {
        SceneManager.LoadScene(sceneName);
    }
}
