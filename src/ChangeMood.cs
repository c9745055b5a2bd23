/*
 * Mirrors uiElement's active state every frame. While it is active, object1 and object2 are shown
 * and object3 and object4 are hidden; otherwise the reverse. Start applies the inactive-case
 * layout before the first frame.
 */
using UnityEngine;

public class ChangeMood : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;

    public GameObject uiElement;

    void Start()
    {
        SetObjectsVisibility(false, object1, object2);
        SetObjectsVisibility(true, object3, object4);
    }

    void Update()
    {
        if (uiElement.activeSelf)
        {
            SetObjectsVisibility(true, object1, object2);
            SetObjectsVisibility(false, object3, object4);
        }
        else
        {
            SetObjectsVisibility(false, object1, object2);
            SetObjectsVisibility(true, object3, object4);
        }
    }

    /// <summary>
    /// Null entries are skipped, so any of the four objects may be left unassigned.
    /// </summary>
    void SetObjectsVisibility(bool isVisible, params GameObject[] objects)
    {
        foreach (GameObject obj in objects)
        {
            if (obj != null)
            {
                obj.SetActive(isVisible);
            }
        }
    }
}
