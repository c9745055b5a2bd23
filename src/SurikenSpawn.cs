/*
 * Drops a burst of copies of object1 at random x positions each time object2 arrives at object3's
 * position. The hasSpawned flag makes each arrival fire one burst: it stays set while object2
 * remains there and clears as soon as it leaves, so a later arrival spawns another burst.
 */
using UnityEngine;

public class SurikenSpawn : MonoBehaviour
{
    public GameObject object1;  // Assign Object1 in the Inspector
    public GameObject object2;  // Assign Object2 in the Inspector
    public GameObject object3;  // Assign Object3 in the Inspector
    public int numberOfObjectsToSpawn = 6;  // Number of objects to spawn
    public float minX = -35f;   // Minimum X position for spawning
    public float maxX = -10f;   // Maximum X position for spawning
    public float spawnHeight = 10f; // Height at which objects spawn above

    private bool hasSpawned = false; // To check if the objects is already spawned

    void Update()
    {
        // Check if Object2 is positioned at Object3's location and if we haven't spawned yet
        if (object2.transform.position == object3.transform.position && !hasSpawned)
        {
            SpawnObjects();
            hasSpawned = true; // Mark as spawned
        }
        else if (object2.transform.position != object3.transform.position) // Reset hasSpawned if not at Object3
        {
            hasSpawned = false; // Reset spawn trigger
        }
    }

    void SpawnObjects()
    {
        for (int i = 0; i < numberOfObjectsToSpawn; i++)
        {
            // Randomize X position between minX and maxX
            float randomX = Random.Range(minX, maxX);
            // x is uniform between minX and maxX, y is the fixed spawnHeight and z follows this
            // spawner; with the defaults six copies appear between x = -35 and -10 at y = 10.
            Vector3 spawnPosition = new Vector3(randomX, spawnHeight, transform.position.z); // Spawn above based on specified height
            Instantiate(object1, spawnPosition, Quaternion.identity); // Spawn Object1 at the new position
        }
    }
}
