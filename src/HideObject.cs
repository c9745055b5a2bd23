/*
 * Deactivates object2 whenever object1 is assigned and inactive; nothing here reactivates object2,
 * so hiding is one-way.
 */
using UnityEngine;

public class HideObject : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    void Update()
    {
        if (object1 != null && !object1.activeSelf)
        {

            if (object2 != null && object2.activeSelf)
            {
                object2.SetActive(false);
            }
        }
    }
}
