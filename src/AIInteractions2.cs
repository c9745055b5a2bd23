/*
 * Works as a proximity toggle like a single-object version, but picks which object to show. While
 * object6 is active the click shows object5, otherwise object4. Leaving the range of both object1
 * and object2 hides whichever object was shown.
 */
using UnityEngine;

public class AIInteractions2 : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public GameObject object5;
    public GameObject object6;

    public float proximityThreshold = 2f;

    [SerializeField] private AudioSource IEffect;
    
    private bool isInRange = false;
    /// <summary>
    /// Remembers the object that the click actually showed. The hide branch then targets that one
    /// even if object6 has changed state since, which makes activeObject point at the other.
    /// </summary>
    private GameObject shownObject;

    void Update()
    {
        if (object1 == null || object2 == null || object3 == null || object4 == null || object5 == null || object6 == null)
        {
            Debug.LogWarning("One or more objects are not assigned!");
            return;
        }

        GameObject activeObject;
        if (object6.activeSelf)
        {
            activeObject = object5;
        }
        else
        {
            activeObject = object4;
        }

        float distanceToObject1 = Vector3.Distance(object3.transform.position, object1.transform.position);
        float distanceToObject2 = Vector3.Distance(object3.transform.position, object2.transform.position);

        if (distanceToObject1 <= proximityThreshold || distanceToObject2 <= proximityThreshold)
        {
            if (Input.GetMouseButtonDown(1))
            {
                IEffect.Play();
                activeObject.SetActive(true);
                shownObject = activeObject;
                // isInRange becomes true only together with shownObject, so the hide branch never
                // runs before shownObject is set.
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
