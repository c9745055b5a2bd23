/*
 * Stores 4 under the shared UnlockLevel key, overwriting any value; DeleteSavedLevel here clears
 * progress saved by the other classes too.
 */
using UnityEngine;

public class UnlockLevel2 : MonoBehaviour
{
    // Public method to increase the level
    public void IncreaseAndSaveLevel()
    {
        PlayerPrefs.SetInt("UnlockLevel", 4);
        PlayerPrefs.Save();
    }

    // Public method to delete the saved level
    public void DeleteSavedLevel()
    {
        PlayerPrefs.DeleteKey("UnlockLevel");
        PlayerPrefs.Save();
    }
}
