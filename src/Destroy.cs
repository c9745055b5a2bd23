/*
 * When this object is destroyed, activates objectToActivate if it is set and logs which object was
 * activated and which destruction caused it.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public GameObject objectToActivate;    
    

    private void OnDestroy()
    {
        if (objectToActivate != null)
        {
            objectToActivate.SetActive(true);
            
            Debug.Log(objectToActivate.name + " activated because " + gameObject.name + " was destroyed.");
        }
        
    }
}
