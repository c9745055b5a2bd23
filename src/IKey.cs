/*
 * Shows object4 while object3 is within proximityThreshold of object1 or object2 and hides it
 * otherwise, checked every frame. With the default threshold of 2, object3 standing 1.5 units from
 * object2 shows object4 however far object1 is.
 */
using UnityEngine;

public class IKey : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public float proximityThreshold = 2f;

    void Update()
    {
        if (object1 == null || object2 == null || object3 == null || object4 == null)
        {
            Debug.LogWarning("One or more objects are not assigned!");
            return;
        }

        float distanceToObject1 = Vector3.Distance(object3.transform.position, object1.transform.position);
        float distanceToObject2 = Vector3.Distance(object3.transform.position, object2.transform.position);

        // The comparison is inclusive, so a distance of exactly 2 counts as near.
        if (distanceToObject1 <= proximityThreshold || distanceToObject2 <= proximityThreshold)
        {
            object4.SetActive(true);
        }
        else
        {
            object4.SetActive(false);
        }
    }
}
