using UnityEngine;

public class BlockRocket : MonoBehaviour
{
    public string rocketTag = "Rocket";
    public float proximityRange = 2f;

    public GameObject object1;
    
    private bool hidingScheduled;
    
    [SerializeField] private AudioSource BoomEffect;

    void Update()
    {
        // Check for proximity around a detection point (adjust the point as needed)
        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, proximityRange);

        foreach (Collider2D col in colliders)
        {
            if (col.CompareTag(rocketTag))
            {
                // Rocket is within proximity range
                
                BoomEffect.Play();
                
                Destroy(col.gameObject); // Destroy the rocket
                
                if (hidingScheduled)
                    break; // Exit the loop if hiding is already scheduled
                
                Invoke("UnhideAndHideObject1", 0f); // Call the method to handle object1 hiding
                hidingScheduled = true; // Set the flag to indicate hiding is scheduled

                return;
            }
        }
        
    }

    void UnhideAndHideObject1()
    {
        object1.SetActive(true);
        Invoke("HideObject1", 1.5f);
    }

    void HideObject1()
    {
        object1.SetActive(false);
        hidingScheduled = false; // Reset the flag after hiding object1
    }

    // Draw proximity range in Scene view (optional for visualization)
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, proximityRange);
    }
}
