/*
 * Homes toward targetObject at followSpeed units per second while it is within followRange, and
 * flips the sprite to match the heading. The flip is updated even while the target is out of
 * range.
 */
using UnityEngine;

public class Rocket : MonoBehaviour
{
    public Transform targetObject;
    public float followSpeed = 5f;
    public float followRange = 10f;
    private SpriteRenderer spriteRenderer;

    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        if (targetObject != null)
        {
            Vector3 directionToTarget = targetObject.position - transform.position;
            directionToTarget.Normalize();

            FlipRocket(directionToTarget);

            // Outside followRange the rocket holds its position.
            if (Vector3.Distance(transform.position, targetObject.position) <= followRange)
            {
                transform.position += directionToTarget * followSpeed * Time.deltaTime;
            }
        }
    }

    private void FlipRocket(Vector3 direction)
    {
        // A rightward heading sets flipX and takes priority; otherwise an upward heading sets
        // flipY. Only a heading that is neither resets both. For example, direction (-0.6, 0.8)
        // sets flipY and leaves flipX as it was last set.
        if (direction.x > 0)
        {
            spriteRenderer.flipX = true;
        }
        else if (direction.y > 0)
        {
            // Moving up, roll over
            spriteRenderer.flipY = true;
        }
        else
        {
            spriteRenderer.flipX = false;
            spriteRenderer.flipY = false;
        }
    }
}
