/*
 * Each frame, once all seven references are set, checks whether object1 or object2 is within
 * interactionDistance of object3. If either is, pressing Enter activates object4 and object5 and
 * deactivates object6 and object7.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Transform object1;
    public Transform object2;
    public Transform object3;
    public GameObject object4;
    public GameObject object5;
    public GameObject object6;
    public GameObject object7;

    public float interactionDistance = 2f;

    void Update()
    {
        // Get the distances between the objects
        if (object1 == null || object2 == null || object3 == null || 
            object4 == null || object5 == null || object6 == null || object7 == null)
        {
            // A single missing reference logs this warning every frame and skips the rest of the
            // check.
            Debug.LogWarning("One or more objects are not assigned!");
            return;
        }

        float distance1 = Vector3.Distance(object1.position, object3.position);
        float distance2 = Vector3.Distance(object2.position, object3.position);

        // Only one side needs to be near: with the default 2, a distance1 of 1.5 passes whatever
        // distance2 is.
        if (distance1 <= interactionDistance || distance2 <= interactionDistance)
        {

            if (Input.GetKeyDown(KeyCode.Return)) // Enter key
            {
                // Code to execute when the key is pressed
                object4.SetActive(true);
                object5.SetActive(true);
                object6.SetActive(false);
                object7.SetActive(false);
                
            }
        }
    }
}
