/*
 * Saves unlock progress as 2 under the PlayerPrefs key UnlockLevel, or deletes that key; Save
 * writes it out immediately.
 */
using UnityEngine;

public class UnlockLevel : MonoBehaviour
{
    // Public method to increase the level
    public void IncreaseAndSaveLevel()
    {
        PlayerPrefs.SetInt("UnlockLevel", 2);
        PlayerPrefs.Save();
    }

    // Public method to delete the saved level
    public void DeleteSavedLevel()
    {
        PlayerPrefs.DeleteKey("UnlockLevel");
        PlayerPrefs.Save();
    }
}
