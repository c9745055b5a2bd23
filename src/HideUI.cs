/*
 * Hooks the Button on this GameObject so that each click flips the active state of every entry in
 * uiElementsToToggle. Each element is flipped on its own, so shown ones hide and hidden ones show.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideUI : MonoBehaviour
{
    public GameObject[] uiElementsToToggle;

    void Start()
    {
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(ToggleUI);
        }
        else
        {
            Debug.LogWarning("No Button component found on the GameObject.");
        }
    }

    void ToggleUI()
    {
        foreach (GameObject uiElement in uiElementsToToggle)
        {
            uiElement.SetActive(!uiElement.activeSelf);
        }
    }
}
