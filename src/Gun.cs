/*
 * Fires one rocket each time an object tagged clownTag reaches object2. When such an object is
 * within 0.1 units of object2, the gun plays RocketSound and spawns object3Prefab at
 * spawnLocation. isClownSpawned then latches, so an object staying on the spot fires only once.
 * The latch clears when no tagged object is in range, which re-arms the gun.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public GameObject object1;
    public GameObject object2;              
    public GameObject object3Prefab;       
    public Transform spawnLocation; 
    public string clownTag = "Clown";
    private bool isClownSpawned = false;
    [SerializeField] private AudioSource RocketSound;

    void Update()
    {
        if (!isClownSpawned && IsClownAtObject2Location())
        {
            RocketSound.Play();
            Instantiate(object3Prefab, spawnLocation.position, spawnLocation.rotation);
            isClownSpawned = true;
        }

        if (isClownSpawned && !IsClownAtObject2Location())
        {
            isClownSpawned = false;
        }
    }

    bool IsClownAtObject2Location()
    {
        GameObject[] clowns = GameObject.FindGameObjectsWithTag(clownTag);
        
        foreach (GameObject clown in clowns)
        {
            if (Vector3.Distance(clown.transform.position, object2.transform.position) <= 0.1f)
            {
                return true;
            }
        }
        return false;
    }

}
