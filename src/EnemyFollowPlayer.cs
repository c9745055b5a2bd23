/*
 * Moves this enemy toward the nearer of two targets, but only while at least one of them is within
 * lineOfSight. It also sets the Animator integer "enemyState" to 1 while chasing and to 0
 * otherwise. Both distances are recomputed every Update, so the chased target can switch from one
 * frame to the next. When the object is selected, the editor draws the sight radius as a green
 * wire sphere.
 */
using UnityEngine;

public class EnemyFollowPlayer : MonoBehaviour
{
    public float speed;
    public float lineOfSight;
    public Transform target1; 
    public Transform target2;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogWarning("Animator component not found!");
        }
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

        // The strict comparison means a tie goes to target2.
        Transform closestTarget = distanceToTarget1 < distanceToTarget2 ? target1 : target2;

        // If either target is in range, the nearer one is too, because its distance is no greater
        // than the other's; so the enemy never chases a target beyond lineOfSight.
        if (distanceToTarget1 < lineOfSight || distanceToTarget2 < lineOfSight)
        {
            transform.position = Vector2.MoveTowards(transform.position, closestTarget.position, speed * Time.deltaTime);
            animator.SetInteger("enemyState", 1);
            
            // The enemy gets yaw 0 while it is to the right of the target and 180 otherwise, which
            // mirrors it to face the other way.
            if (transform.position.x > closestTarget.position.x)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0); 
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 180, 0); 
            }
        }
        else
        {
            animator.SetInteger("enemyState", 0);
        }
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, lineOfSight);
    }
}
