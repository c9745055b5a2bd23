using UnityEngine;
using UnityEngine.UI;

public class Close : MonoBehaviour
{
    private void Start()
    {
        // Get the Button component and assign the CloseApplication method to its onClick event
        Button closeButton = GetComponent<Button>();
        if (closeButton != null)
        {
            closeButton.onClick.AddListener(CloseApplication);
        }
        else
        {
            Debug.LogWarning("No Button component found on the GameObject.");
        }
    }

    private void CloseApplication()
    {
        Debug.Log("Closing application...");
        Application.Quit();
    }
}
