/*
 * Waits loopInterval seconds at the start position, then slides down at dropSpeed until it is
 * dropLength below the start. It then snaps back to the start and waits again, repeating
 * indefinitely.
 */
using UnityEngine;

public class DroppingObject : MonoBehaviour
{
    public float dropSpeed = 2f;
    public float dropLength = 5f;
    public float loopInterval = 3f;

    private Vector3 startPosition;
    private bool isDropping = false;
    private float dropTimer = 0f;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        if (isDropping)
        {
            transform.Translate(Vector3.down * dropSpeed * Time.deltaTime);

            // With the defaults, the fall of 5 units at speed 2 takes about 2.5 seconds. The last
            // frame can overshoot the limit by one frame's movement before the snap back.
            if (transform.position.y <= startPosition.y - dropLength)
            {
                // Reset the position to the start position to create the loop effect
                transform.position = startPosition;
                isDropping = false;
            }
        }
        else
        {
            dropTimer += Time.deltaTime;

            if (dropTimer >= loopInterval)
            {
                isDropping = true;
                dropTimer = 0f;
            }
        }
    }
}
