/*
 * Copies object1's active state onto object2 every frame.
 */
using UnityEngine;

public class Options : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    void Update()
    {
        if (object1.activeSelf)
        {
            object2.SetActive(true);
        }
        else
        {
            object2.SetActive(false);
        }
    }
}
