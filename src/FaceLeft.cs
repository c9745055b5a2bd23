/*
 * Every frame, rotates objectToRotate 180 degrees about Y while uiElement is active and restores
 * the rotation captured in Start while it is inactive, overwriting any other rotation.
 */
using UnityEngine;

public class FaceLeft : MonoBehaviour
{
    public GameObject objectToRotate;
    public GameObject uiElement;
    private Quaternion initialRotation;
    void Start()
    {
        initialRotation = objectToRotate.transform.rotation;
    }

    void Update()
    {
        if (uiElement.activeSelf)
        {
            objectToRotate.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            objectToRotate.transform.rotation = initialRotation;
        }
    }
}
