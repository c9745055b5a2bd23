using System.Collections;
using UnityEngine;

public class ChangeLocation : MonoBehaviour
{
    public Transform[] targetLocations;
    public GameObject objectToUnhideBefore;
    public GameObject objectToUnhideAfter;
    public float changeInterval = 5f; // Time interval for changing the location, adjustable in the Unity Inspector
    public float unhideDuration = 3f; // Time duration for unhiding the GameObject, adjustable in the Unity Inspector

    private int currentIndex = 0;
    
    [SerializeField] private AudioSource ClownEffect;

    IEnumerator Start()
    {
        while (true)
        {
            UnhideObject(objectToUnhideBefore); // Unhide the GameObject before moving
            yield return new WaitForSeconds(unhideDuration);

            MoveToNextLocation();
            UnhideObject(objectToUnhideAfter); // Unhide the GameObject after moving
            yield return new WaitForSeconds(changeInterval - unhideDuration);
        }
    }

    void MoveToNextLocation()
    {
        ClownEffect.Play();
        currentIndex = (currentIndex + 1) % targetLocations.Length;
        transform.position = targetLocations[currentIndex].position;
    }

    void UnhideObject(GameObject obj)
    {
        obj.SetActive(true);
        StartCoroutine(HideAfterDelay(obj));
    }

    IEnumerator HideAfterDelay(GameObject obj)
    {
        yield return new WaitForSeconds(unhideDuration);
        obj.SetActive(false);
    }
}
