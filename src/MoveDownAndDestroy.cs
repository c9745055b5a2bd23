/*
 * Slides its object straight down at a constant speed, keeping x and z, until it reaches minY,
 * then destroys it.
 */
using UnityEngine;

public class MoveDownAndDestroy : MonoBehaviour
{
    public float speed = 2f;   // Speed at which the GameObject moves
    /// <summary>
    /// MoveTowards never overshoots, so the object stops exactly on minY and is destroyed the next
    /// frame; an object that starts at or below minY is destroyed on its first Update without
    /// moving.
    /// </summary>
    public float minY = -4.33f; // Minimum Y position before destroying

    // Update is called once per frame
    void Update()
    {
        // Check if the GameObject is above the minimum Y position
        if (transform.position.y > minY)
        {
            // Calculate the movement distance for this frame
            float step = speed * Time.deltaTime;

            // Move the GameObject down
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, minY, transform.position.z), step);
        }
        else
        {
            // Destroy the GameObject if it reaches or goes below minY
            Destroy(gameObject);
        }
    }
}
