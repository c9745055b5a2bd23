/*
 * Every toggleInterval seconds, flips the active state of each object in imagesToToggle, so the
 * shown and hidden ones trade places.
 */
using UnityEngine;

public class BackgroundChange : MonoBehaviour
{
    public GameObject[] imagesToToggle;
    public float toggleInterval = 3f;

    private float timer;

    void Start()
    {
        timer = toggleInterval;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            ToggleImages();
            // Resetting to the full interval discards any overshoot below zero, so the intervals
            // drift slightly late.
            timer = toggleInterval;
        }
    }

    void ToggleImages()
    {
        foreach (GameObject image in imagesToToggle)
        {
            image.SetActive(!image.activeSelf);
        }
    }
}
