/*
 * On a button press, moves whichever of object1 or object2 lies within distanceThreshold of
 * object4 onto object3's position. object1 is checked first, so if both are near object4 only
 * object1 moves; if neither is, nothing moves and a message is logged.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    // References to the objects
    public Transform object1;
    public Transform object2;
    public Transform object3; // Target object
    public Transform object4; // Reference object

    // Distance to determine if objects are "close"
    public float distanceThreshold = 2f;

    // Call this method when the button is pressed
    public void MoveObjectToTarget()
    {
        if (object1 == null || object2 == null || object3 == null || object4 == null)
        {
            Debug.LogWarning("One or more objects are not assigned!");
            return;
        }

        // Check which object is close to Object4
        if (Vector3.Distance(object1.position, object4.position) < distanceThreshold)
        {
            // The test is strict, so an object exactly 2 units from object4 does not count.
            MoveObject(object1, object3);
        }
        else if (Vector3.Distance(object2.position, object4.position) < distanceThreshold)
        {
            MoveObject(object2, object3);
        }
        else
        {
            Debug.Log("Neither Object1 nor Object2 is near Object4.");
        }
    }

    // Move the given object to the target position
    void MoveObject(Transform objToMove, Transform target)
    {
        // The position is copied once, so the moved object does not follow object3 afterwards.
        objToMove.position = target.position;
        Debug.Log($"{objToMove.name} moved to {target.name}");
    }
}
