/*
 * Moves the platform between two points fixed at Start, upDistance above and downDistance below
 * its starting position, easing into each end and pausing stopDuration seconds before reversing.
 * While object1 or object2 touches this object's 2D collider, that object is parented under
 * object3 so it is carried along, and it is detached when contact ends.
 */
using UnityEngine;

public class UpDownPlatform : MonoBehaviour
{
    public GameObject object1; // Assign collider object 1 in inspector
    public GameObject object2; // Assign collider object 2 in inspector
    public GameObject object3; // Assign parent object in inspector

    public float movementSpeed = 2f;
    public float stopDuration = 3f;
    public float upDistance = 5f;
    public float downDistance = 5f;
    
    private bool movingUp = true;
    private float stopTimer = 0f;
    private Vector3 upPoint;
    private Vector3 downPoint;

    void Start()
    {
        // Define the up and down points relative to the start position
        upPoint = transform.position + Vector3.up * upDistance;
        downPoint = transform.position - Vector3.up * downDistance;
    }

    /// <summary>
    /// Lerp covers a fixed fraction of the remaining gap each frame (speed 2 at 60 fps is about
    /// 3.3%), so the platform slows near the end; with defaults the 10 units from upPoint to
    /// downPoint take about 3.4 s before the pause starts.
    /// </summary>
    void Update()
    {
        // Determine the next target position
        Vector3 target = movingUp ? upPoint : downPoint;

        // Move towards the target
        transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * movementSpeed);

        // Check if the platform has reached the target
        if (Vector3.Distance(transform.position, target) < 0.01f)
        {
            // The pause only counts while the platform is within 0.01 units of its target.
            stopTimer += Time.deltaTime;

            // If the platform has waited for the required duration, reverse direction
            if (stopTimer >= stopDuration)
            {
                movingUp = !movingUp;
                stopTimer = 0f;  // Reset the stop timer
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Check if the collision is with the L or R collider objects (in the inspector, assign Object1 and Object2)
        if (collision.gameObject == object1 || collision.gameObject == object2)
        {
            if (object3 != null)
            {
                collision.transform.SetParent(object3.transform); // Set the parent to Object3 when Object1 or Object2 collides
            }
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        // Check if the collision ends with the L or R collider objects
        if (collision.gameObject == object1 || collision.gameObject == object2)
        {
            // Remove the child from the parent when Object1 or Object2 stop colliding with Object3
            if (object3 != null)
            {
                // Detaches to the scene root, not to any parent the object had before contact.
                collision.transform.SetParent(null); // Remove from parent when collision ends
            }
        }
    }
}
