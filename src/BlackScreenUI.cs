using UnityEngine;
using UnityEngine.UI;

public class BlackScreenUI : MonoBehaviour
{
    public Image triggerUIImage;
    public Image imageToShow;

    void Start()
    {
        if (triggerUIImage == null)
        {
            Debug.LogError("Trigger UIImage is not assigned!");
            return;
        }

        if (imageToShow == null)
        {
            Debug.LogError("Image to Show is not assigned!");
            return;
        }

        // Hide the imageToShow initially
        imageToShow.gameObject.SetActive(false);
    }

    void Update()
    {
        // Check if the triggerUIImage is set to active
        if (triggerUIImage.IsActive())
        {
            // Show the imageToShow
            imageToShow.gameObject.SetActive(true);
        }
    }
}
