/*
 * Deactivates objectToHide whenever triggerUIImage is active and enabled, checking every frame;
 * Start only logs errors for unassigned references.
 */
using UnityEngine;
using UnityEngine.UI; // Required if you're using standard Unity UI

public class UnhideGravity : MonoBehaviour
{
    public Image triggerUIImage; // The UI image that must be active
    public GameObject objectToHide; // The GameObject you want to hide or show

    void Start()
    {
        // Ensure references are assigned
        if (triggerUIImage == null)
        {
            Debug.LogError("Trigger UIImage is not assigned!");
            return;
        }

        if (objectToHide == null)
        {
            Debug.LogError("Object to Hide is not assigned!");
            return;
        }
    }

    /// <summary>
    /// Hiding is one-way: nothing here reactivates objectToHide when the image becomes inactive
    /// again.
    /// </summary>
    void Update()
    {
        // Check if the trigger UI image is active
        if (triggerUIImage.IsActive()) // This works for Canvas UI
        {
            // Hide the GameObject if the UI image is active
            objectToHide.SetActive(false);
        }
    }
}
