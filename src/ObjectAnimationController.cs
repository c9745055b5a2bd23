/*
 * While object1 is active, sets PlayerState to 1 on object2's Animator and moves object2 right at
 * moveSpeed units per second. Start first sets PlayerState to 0, so object2 must have an Animator.
 * Once object1 is inactive, object2 just stops; the state is not set back to 0.
 */
using UnityEngine;

public class ObjectAnimationController : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public float moveSpeed = 5f;

    private Animator animator;

    void Start()
    {
        animator = object2.GetComponent<Animator>();
        animator.SetInteger("PlayerState", 0);
    }

    void Update()
    {
        if (object1 != null && object1.activeSelf)
        {
            // Start playing the "run" animation or frame
            animator.SetInteger("PlayerState", 1);

            // Move object2 horizontally
            object2.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }


}
