/*
 * Snaps this object's position to objectToMatch every frame, and logs a warning every frame while
 * objectToMatch is unassigned.
 */
using UnityEngine;

public class SamePosition : MonoBehaviour
{
    public Transform objectToMatch;

    void Update()
    {
        if (objectToMatch != null)
        {
            transform.position = objectToMatch.position;
        }
        else
        {
            Debug.LogWarning("Object to match is not assigned!");
        }
    }
}
