/*
 * When kickButton is clicked, each of object1 and object2 that lies within detectionRadius of
 * object3 gets a one-off impulse of kickForce. The impulse pushes it directly away from object3.
 */
using UnityEngine;
using UnityEngine.UI;

public class KickAway : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public Button kickButton;
    public float kickForce = 5f;
    public float detectionRadius = 2f;
    void Start()
    {
        kickButton.onClick.AddListener(OnKickButtonClick);
    }

    void OnKickButtonClick()
    {
        if (IsNear(object1))
        {
            ApplyKickForce(object1);
        }

        if (IsNear(object2))
        {
            ApplyKickForce(object2);
        }
    }

    bool IsNear(GameObject obj)
    {
        float distance = Vector3.Distance(obj.transform.position, object3.transform.position);
        return distance <= detectionRadius;
    }

    void ApplyKickForce(GameObject obj)
    {
        Rigidbody2D rb = obj.GetComponent<Rigidbody2D>();

        // An object without a Rigidbody2D is left untouched.
        if (rb != null)
        {
            // This is the unit vector from object3 to the object. For example, an object at (3,0)
            // with object3 at (1,0) gets (1,0), so the default force of 5 pushes it right.
            Vector2 kickDirection = (obj.transform.position - object3.transform.position).normalized;
            rb.AddForce(kickDirection * kickForce, ForceMode2D.Impulse);
        }
    }
}
