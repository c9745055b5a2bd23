using UnityEngine;

public class Interactions2 : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
        public GameObject object5;
    public GameObject object6;
    public float proximityThreshold = 2f;
    [SerializeField] private AudioSource IEffect;
    /// <summary>
    /// Set after a panel opens, so that leaving range triggers the hide only once rather than every
    /// frame.
    /// </summary>
    private bool isInRange = false;
    private GameObject shownObject;

    void Update()
    {
        if (object1 == null || object2 == null || object3 == null || object4 == null || object5 == null || object6 == null)
        {
            Debug.LogWarning("One or more objects are not assigned!");
            return;
        }
        // Picked fresh every frame from object6's active state; the hide acts on the object that was
        // shown.
        GameObject selectedObject;
        if (object6.activeSelf)
        {
            selectedObject = object5;
        }
        else
        {
            selectedObject = object4;
        }
        float distanceToObject1 = Vector3.Distance(object3.transform.position, object1.transform.position);
        float distanceToObject2 = Vector3.Distance(object3.transform.position, object2.transform.position);

        if (distanceToObject1 <= proximityThreshold || distanceToObject2 <= proximityThreshold)
        {
            if (Input.GetKeyDown(KeyCode.I))
            {
                IEffect.Play();
                selectedObject.SetActive(true);
                shownObject = selectedObject;
                isInRange = true;
            }
        }
        else if (isInRange)
        {
            shownObject.SetActive(false);
            isInRange = false;
        }
    }
}
