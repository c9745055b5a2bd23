/*
 * Walks the NPC back and forth over walkRange centred on its start, pausing stopTime seconds at
 * each end. The animator integer "NPC3" is 1 while walking and 0 while stopped. The sprite faces
 * its walking direction by flipping localScale.x.
 */
using UnityEngine;

public class NPCController : MonoBehaviour
{
    public GameObject uiImage;
    public Animator animator;
    public float walkingSpeed = 2f; 
    public float walkRange = 5f; 
    public float stopTime = 5f; 

    private float leftBound;
    private float rightBound;
    private bool isWalkingRight = true; 
    private bool isStopped = false; 
    private float stopTimer; 

    void Start()
    {
        // With walkRange 5 and a start x of 10, the NPC walks between 7.5 and 12.5.
        leftBound = transform.position.x - walkRange / 2f;
        rightBound = transform.position.x + walkRange / 2f;
    }

    void Update()
    {
        // This is forced every frame while uiImage is active, so the NPC cannot walk until uiImage
        // is hidden. It then resumes in the same direction it was heading.
        if (uiImage.activeSelf)
        {
            isStopped = true;
        }
        if (!isStopped)
        {
            if (isWalkingRight)
            {
                animator.SetInteger("NPC3", 1);
                transform.Translate(Vector2.right * walkingSpeed * Time.deltaTime);
                if (!isFacingRight())
                {
                    Flip();
                }

                // Reaching a bound reverses the direction and starts the pause in the same frame.
                if (transform.position.x >= rightBound)
                {
                    isWalkingRight = false;
                    isStopped = true; 
                    stopTimer = stopTime; 
                }
            }
            else
            {
                animator.SetInteger("NPC3", 1);
                transform.Translate(Vector2.left * walkingSpeed * Time.deltaTime);
                if (isFacingRight())
                {
                    Flip();
                }
                if (transform.position.x <= leftBound)
                {
                    isWalkingRight = true;
                    isStopped = true; 
                    stopTimer = stopTime; 
                }
            }
        }
        else
        {
            animator.SetInteger("NPC3", 0);
            // When the timer runs out, it is clamped to 0 and walking resumes on the next frame.
            stopTimer -= Time.deltaTime;
            if (stopTimer <= 0f)
            {
                stopTimer = 0f;
                isStopped = false; 
            }
        }
    }

    void Flip()
    {
        Vector3 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
    }

    bool isFacingRight()
    {
        // A positive x scale counts as facing right; Flip negates it, turning 1 into -1.
        return transform.localScale.x > 0;
    }
}
