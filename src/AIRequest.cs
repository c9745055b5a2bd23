/*
 * Sets Time.timeScale to 0 on the first frame targetObject is active. isPaused stops this from
 * repeating, and nothing in this class clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIRequest : MonoBehaviour
{
    public GameObject targetObject;
    bool isPaused = false;

    void Update()
    {
        if (targetObject.activeSelf && !isPaused)
        {
            PauseGame();
        }
    }

    void PauseGame()
    {
        // Pause the game by stopping time
        Time.timeScale = 0f;
        isPaused = true;
        Debug.Log("Game Paused");
    }
}
