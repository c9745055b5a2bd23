/*
 * Works through this object's trigger collider. Touching a Reward-tagged object plays
 * CollectEffect, destroys the reward, adds one to totalPoints and refreshes the "X n" label. When
 * the count reaches exactly pointsToShowObject, objectToHide is deactivated and objectToShow is
 * activated.
 */
using UnityEngine;
using TMPro;

public class ItemCollect : MonoBehaviour
{
    /// <summary>
    /// Static, so every ItemCollect instance adds to one shared count, and each instance's Start
    /// zeroes it.
    /// </summary>
    public static int totalPoints;
    [SerializeField] private TextMeshProUGUI pointText;
    [SerializeField] private AudioSource CollectEffect;
    [SerializeField] private GameObject objectToHide;
    [SerializeField] private GameObject objectToShow;
    public int pointsToShowObject = 5; 
    private void Start()
    {
        ResetTotalPoints();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Reward"))
        {
            CollectEffect.Play();
            Destroy(collision.gameObject);

            totalPoints++;

            UpdatePointText();
            
            // Equality makes this fire once: with the default 5, the swap happens on the fifth
            // reward and not at the sixth or later.
            if (totalPoints == pointsToShowObject)
            {
                HideObject();
                ShowObject();
            }
        }
    }
    
    private void UpdatePointText()
    {
        if (pointText != null)
        {
            pointText.text = "X " + totalPoints.ToString();
        }
    }
    
    private void HideObject()
    {
        if (objectToHide != null)
        {
            objectToHide.SetActive(false);
        }
    }
    
    private void ShowObject()
    {
        if (objectToShow != null)
        {
            objectToShow.SetActive(true);
        }
    }
    
    public void ResetTotalPoints()
    {
        totalPoints = 0;
        UpdatePointText();
    }
}
