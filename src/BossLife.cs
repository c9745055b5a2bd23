using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossLife : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;

    public Image[] uiImages;
    public string nextSceneName;
    
    [SerializeField] private AudioSource HurtEffect;

    private int currentUIImageIndex;
    private float lastToggleTime;
    private float cooldownDuration = 2f;
    
    private float hitForce = 18f; // Force to be applied to object3
    
    private bool hitForceActivated = false; // New variable to track hit force application

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z) && Time.time - lastToggleTime >= cooldownDuration && object1 != null && object2 != null && IsObjectNearObject2())
        {
            HurtEffect.Play();
            ToggleUIImages();
            ApplyForceToObject3(); // Apply force to object3

            hitForceActivated = true; // Set the flag to indicate hit force has been applied
            lastToggleTime = Time.time;
        }

        if (hitForceActivated)
        {
            object4.SetActive(true); // Unhide object4
            Invoke("HideObject4", 1f); // Invoke "HideObject4" after 1 second
            hitForceActivated = false; // Reset the flag
        }
    }

    bool IsObjectNearObject2()
    {
        if (Vector3.Distance(object1.transform.position, object2.transform.position) <= 1)
        {
            return true;
        }

        return false;
    }

    void ToggleUIImages()
    {
        // Toggle the visibility of the UI images
        uiImages[currentUIImageIndex].gameObject.SetActive(false);

        currentUIImageIndex = (currentUIImageIndex + 1) % uiImages.Length;
        
        if (currentUIImageIndex == 0)
        {
            // Load the next scene when all UIImages have been displayed
            SceneManager.LoadScene(nextSceneName);
            return;
        }

        // Enable the current UIImage
        uiImages[currentUIImageIndex].gameObject.SetActive(true);
    }

    void ApplyForceToObject3()
    {
        if (object3 != null)
        {
            Vector3 forceDirection = (object2.transform.position - object3.transform.position).normalized;
            
            if (forceDirection.x > 0)
                object3.GetComponent<Rigidbody2D>().AddForce(Vector2.left * hitForce, ForceMode2D.Impulse);
            else
                object3.GetComponent<Rigidbody2D>().AddForce(Vector2.right * hitForce, ForceMode2D.Impulse);
        }
    }

    void HideObject4()
    {
        object4.SetActive(false); // Hide object4
    }
}
