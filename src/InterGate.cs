/*
 * Starts with object1 hidden and object2 shown. While uiElement is active it shows object1 and
 * hides object2. object2 returns when uiElement goes inactive, but object1 stays shown.
 */
using UnityEngine;

public class InterGate : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject uiElement;
    void Start()
    {
        object1.SetActive(false);
        object2.SetActive(true);
    }
    void Update()
    {
        if (uiElement.activeSelf)
        {
            object1.SetActive(true);
            object2.SetActive(false);
        }
        else
        {
            object2.SetActive(true);
        }
    }
}
