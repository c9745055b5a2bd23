/*
 * Shuttles the platform horizontally between a point leftDistance left and a point rightDistance
 * right of its start, pausing stopDuration seconds at each end. While object1 or object2 touches
 * the platform, that object is parented to object3 so it rides along.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public float movementSpeed = 2f;
    public float stopDuration = 3f;
    public float leftDistance = 5f;
    public float rightDistance = 5f;
    private Vector3 leftPoint, rightPoint;
    private bool movingRight = true;
    private float stopTimer = 0f;

    public GameObject object1;  
    public GameObject object2;  
    public GameObject object3;  

    void Start()
    {
        leftPoint = transform.position - Vector3.right * leftDistance;
        rightPoint = transform.position + Vector3.right * rightDistance;
    }

    void Update()
    {
        Vector3 targetPosition = movingRight ? rightPoint : leftPoint;
        // Lerp moves a fixed fraction of the remaining gap each frame, so the platform slows as it
        // nears the end. At speed 2 and 60 fps it covers about 3% of the gap per frame.
        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * movementSpeed);

        // Because of that easing the exact end point is never reached, so arrival is judged by the
        // 0.01 tolerance. The wait timer only accumulates while within it.
        if (Vector3.Distance(transform.position, targetPosition) < 0.01f)
        {
            stopTimer += Time.deltaTime;
            if (stopTimer >= stopDuration)
            {
                movingRight = !movingRight;
                stopTimer = 0f;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject == object1 || collision.gameObject == object2)
        {
            if (object3 != null)
            {
                collision.transform.SetParent(object3.transform);
            }
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {

        if (collision.gameObject == object1 || collision.gameObject == object2)
        {
            if (object3 != null)
            {
                // SetParent(null) moves the object to the scene root.
                collision.transform.SetParent(null);
            }
        }
    }
}
