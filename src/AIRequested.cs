using UnityEngine;
using UnityEngine.UI;

public class AIRequested : MonoBehaviour
{
    public Button unpauseButton;

    void Start()
    {
        // Add the UnpauseGame method to the button's click event
        unpauseButton.onClick.AddListener(UnpauseGame);
    }

    void UnpauseGame()
    {
        // Resume the game by resetting time scale
        Time.timeScale = 1f;
        Debug.Log("Game Unpaused");
    }
}
