/*
 * Waits for specificImage to become active, then sets "sonState" to 1 and moves targetObject right
 * at moveSpeed units per second from then on. Start hides the image, so other code must show it to
 * begin the walk.
 */
using UnityEngine;
using UnityEngine.UI;

public class SonControl : MonoBehaviour
{
    public Image specificImage;
    public GameObject targetObject;
    public float moveSpeed = 1f;
    public Animator animator;
    private bool isMoving = false;
    void Start()
    {
        // This replaces any Animator assigned in the inspector with the one on this GameObject.
        animator = GetComponent<Animator>();
        if (specificImage == null || targetObject == null || animator == null)
        {
            Debug.LogError("Missing references. Make sure to assign all required components in the inspector.");
            // If any reference is missing, the script disables itself so Update never runs against
            // null fields.
            enabled = false;
            return;
        }

        specificImage.gameObject.SetActive(false);
    }
    void Update()
    {
        if (specificImage.gameObject.activeSelf && !isMoving)
        {
            animator.SetInteger("sonState", 1);
            // This latches, so hiding the image later does not stop the movement.
            isMoving = true;
        }

        if (isMoving)
        {
            targetObject.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }
}
