/*
 * Shows uiElement while this object is within proximityThreshold of either object1 or object2 and
 * hides it otherwise, playing a pop sound when it goes from hidden to shown. The uiWasHidden flag
 * carries that state between frames so the sound plays on the change, not every frame.
 */
using UnityEngine;

public class UnhideUI : MonoBehaviour
{
    public GameObject object1;        // First object to track
    public GameObject object2;        // Second object to track
    public GameObject uiElement;      // The UI element that will be activated
    public float proximityThreshold = 2f; // Distance threshold between objects

    [SerializeField]
    private AudioSource popEffect; // Reference to the AudioSource component

    /// <summary>
    /// Starts true, so the first approach plays the sound even if uiElement was already visible in
    /// the scene.
    /// </summary>
    private bool uiWasHidden = true;  // Track the state of the UI to play sound only once

    void Start()
    {
        if (popEffect == null)
        {
            Debug.LogWarning("Pop effect AudioSource is not assigned!");
        }
    }

    void Update()
    {
        if (object1 == null || object2 == null || uiElement == null)
        {
            Debug.LogWarning("One or more objects or the UI element is not assigned!");
            return;
        }

        // Calculate the distance from this GameObject to both object1 and object2
        float distanceToObject1 = Vector3.Distance(transform.position, object1.transform.position);
        float distanceToObject2 = Vector3.Distance(transform.position, object2.transform.position);

        // Check if this GameObject is close to object1 or object2
        if (distanceToObject1 <= proximityThreshold || distanceToObject2 <= proximityThreshold)
        {
            // Distances are measured from this object and the test is inclusive, so at exactly 2
            // units the UI shows.
            uiElement.SetActive(true);  // Show the UI if proximity is met

            // If proximity is met, check if the UI was previously hidden
            if (uiWasHidden)
            {
                // Play the sound only once when the UI becomes active
                if (popEffect != null)
                {
                    popEffect.Play();
                    // Cleared only when a sound actually played; with no AudioSource the flag
                    // stays set and this check repeats each frame.
                    uiWasHidden = false; // Mark that the UI has been unhidden and sound played
                }
            }
        }
        else
        {
            uiElement.SetActive(false); // Hide the UI if not close to either object
            uiWasHidden = true;  // Reset the flag if the UI is hidden again
        }
    }
}
