/*
 * Moves toward the nearer of target1 and target2 at speed units per second while either is within
 * lineOfSight, turning to face it. It stays still otherwise. When the object is selected, the
 * editor draws the sight radius in green.
 */
using UnityEngine;

public class Spike : MonoBehaviour
{
    public float speed;
    public float lineOfSight;
    public Transform target1; 
    public Transform target2;

    void Start()
    {
        
    }

    void Update()
    {
        if (target1 == null || target2 == null)
        {
            Debug.LogWarning("One or more targets are not assigned!");
            return;
        }

        float distanceToTarget1 = Vector2.Distance(target1.position, transform.position);
        float distanceToTarget2 = Vector2.Distance(target2.position, transform.position);

        // A tie goes to target2.
        Transform closestTarget = distanceToTarget1 < distanceToTarget2 ? target1 : target2;

        // The nearer target is always one in range, because its distance is no greater than the
        // other's.
        if (distanceToTarget1 < lineOfSight || distanceToTarget2 < lineOfSight)
        {
            transform.position = Vector2.MoveTowards(transform.position, closestTarget.position, speed * Time.deltaTime);
            
            // Facing depends on x alone: yaw 0 when right of the target and 180 otherwise,
            // including when directly above it.
            if (transform.position.x > closestTarget.position.x)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0); 
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 180, 0); 
            }
        }
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, lineOfSight);
    }
}
