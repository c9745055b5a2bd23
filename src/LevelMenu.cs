/*
 * Makes only the first UnlockLevel buttons interactable, reading UnlockLevel from PlayerPrefs with
 * 1 as the default; all others are disabled. For example, UnlockLevel 3 leaves buttons 0 to 2
 * clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenu : MonoBehaviour
{
    public Button[] buttons;
    void Awake()
    {
        int unlockLevel = PlayerPrefs.GetInt("UnlockLevel", 1);
        for (int i = 0; i < buttons.Length; i++){
            buttons[i].interactable = false;
        }
        for (int i = 0; i < unlockLevel && i < buttons.Length; i++){
            buttons[i].interactable = true;
        }
    }
}
