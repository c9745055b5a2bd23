/*
 * When this object is destroyed, activates both assigned objects, but only if the first one is
 * assigned.
 */
using UnityEngine;

public class ClownInter : MonoBehaviour
{
    public GameObject objectToActivate;    
    public GameObject objectToActivate2;

    private void OnDestroy()
    {
        if (objectToActivate != null)
        {
            objectToActivate.SetActive(true);
            objectToActivate2.SetActive(true);
        }
    }
}
