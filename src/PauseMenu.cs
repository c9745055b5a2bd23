/*
 * Escape plays PausedEffect and toggles pause. Pausing shows pauseScreen and sets Time.timeScale
 * to 0; resuming hides the screen and restores 1. MainMenu and LevelRestart load the scenes named
 * in the inspector and reset timeScale so the new scene does not start frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest PauseMenu so other scripts can call instance.PauseUnpause; a
    /// second PauseMenu replaces the first.
    /// </summary>
    public static PauseMenu instance;
    public string mainMenu;
    public string levelrestart;
    public GameObject pauseScreen;
    public bool isPaused = false;
    [SerializeField] private AudioSource PausedEffect;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }

    void Update()
    {
        // Input is still read while timeScale is 0, so Escape can also unpause.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PausedEffect.Play();
            PauseUnpause();
        }
    }
    public void PauseUnpause()
    {
        if (isPaused)
        {
            isPaused = false;
            pauseScreen.SetActive(false);
            Time.timeScale = 1f;
        }
        else
        {
            isPaused = true;
            pauseScreen.SetActive(true);
            Time.timeScale = 0f;
        }
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(mainMenu);
        Time.timeScale = 1f;
    }

    public void LevelRestart()
    {
        SceneManager.LoadScene(levelrestart);
        Time.timeScale = 1f;
    }

}
