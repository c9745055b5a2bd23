/*
 * Keeps this object's Animator switched off until targetUIImage is active. From then on it enables
 * the Animator and sets "sonState" to 0 every frame while the image stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class SonMovement : MonoBehaviour
{
    public Image targetUIImage; 
    private Animator animator;   

    // Start is called before the first frame update
    void Start()
    {
        if (targetUIImage == null)
        {
            Debug.LogError("Target UIImage is not assigned!");
            return;
        }

        animator = GetComponent<Animator>();

        if (animator == null)
        {
            Debug.LogError("Animator component is not found!");
            return;
        }
        // With the Animator disabled, the object stays in its current pose until the image
        // appears.
        animator.enabled = false;
    }
    void Update()
    {
        // IsActive requires the Image to be enabled and active in the hierarchy, not just
        // activeSelf.
        if (targetUIImage.IsActive())
        {
            PlayAnimationState(0);
        }
    }
    void PlayAnimationState(int state)
    {
        if (!animator.enabled)
        {
            animator.enabled = true;
        }
        animator.SetInteger("sonState", state);
    }
}
