using UnityEngine;

public class Interactions : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public float proximityThreshold = 2f;
    [SerializeField] private AudioSource IEffect;
    /// <summary>
    /// Marks that object4 was opened here, so leaving range hides it once instead of calling
    /// SetActive every frame.
    /// </summary>
    private bool isInRange = false;

    void Update()
    {
        if (object1 == null || object2 == null || object3 == null || object4 == null)
        {
            Debug.LogWarning("One or more objects are not assigned!");
            return;
        }

        float distanceToObject1 = Vector3.Distance(object3.transform.position, object1.transform.position);
        float distanceToObject2 = Vector3.Distance(object3.transform.position, object2.transform.position);

        if (distanceToObject1 <= proximityThreshold || distanceToObject2 <= proximityThreshold)
        {
            // Being in range alone does nothing; the key press is required, and pressing again
            // while open replays the sound.
            if (Input.GetKeyDown(KeyCode.I))
            {
                IEffect.Play();
                object4.SetActive(true);
                isInRange = true;
            }
        }
        else if (isInRange)
        {
            object4.SetActive(false);
            isInRange = false;
        }
    }
}
