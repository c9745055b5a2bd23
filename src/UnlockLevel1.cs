/*
 * Same as UnlockLevel but stores 3; SetInt overwrites, so calling it after a higher unlock lowers
 * the saved value.
 */
using UnityEngine;

public class UnlockLevel1 : MonoBehaviour
{
    // Public method to increase the level
    public void IncreaseAndSaveLevel()
    {
        PlayerPrefs.SetInt("UnlockLevel", 3);
        PlayerPrefs.Save();
    }

    // Public method to delete the saved level
    public void DeleteSavedLevel()
    {
        PlayerPrefs.DeleteKey("UnlockLevel");
        PlayerPrefs.Save();
    }
}
