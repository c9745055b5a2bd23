/*
 * Saves the active scene name and a position to PlayerPrefs when Left Shift is pressed while a
 * collider tagged Player is inside this trigger. The 2D trigger enter and exit callbacks keep
 * isPlayerNear current.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Checkpoint : MonoBehaviour
{
    private bool isPlayerNear = false;

    private void SaveGameState()
    {
        // Save the current scene and player position
        PlayerPrefs.SetString("SavedScene", SceneManager.GetActiveScene().name);
        // The position stored is this checkpoint's own transform, not that of the Player collider.
        PlayerPrefs.SetFloat("PlayerPosX", transform.position.x);
        PlayerPrefs.SetFloat("PlayerPosY", transform.position.y);
        PlayerPrefs.SetFloat("PlayerPosZ", transform.position.z);
    }

    private void LoadGameState()
    {
        // Load the saved scene and player position
        string savedScene = PlayerPrefs.GetString("SavedScene", "");
        // An empty name, which is what GetString returns when nothing was ever saved, skips
        // loading entirely.
        if (!string.IsNullOrEmpty(savedScene))
        {
            SceneManager.LoadScene(savedScene);
            float posX = PlayerPrefs.GetFloat("PlayerPosX", 0f);
            float posY = PlayerPrefs.GetFloat("PlayerPosY", 0f);
            float posZ = PlayerPrefs.GetFloat("PlayerPosZ", 0f);
            transform.position = new Vector3(posX, posY, posZ);
        }
    }

    void Update()
    {
        if (isPlayerNear && Input.GetKeyDown(KeyCode.LeftShift))
        {
            SaveGameState();
            Debug.Log("Game Saved!");
        }
    }

    // Detect if the player is near the checkpoint
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            isPlayerNear = true;
        }
    }

    /// <summary>
    /// A Player-tagged collider leaving clears the flag, so Left Shift saves only while the player
    /// is inside the trigger.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            isPlayerNear = false;
        }
    }
}
