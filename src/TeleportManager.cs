/*
 * Runs a timed sequence each time object1 reaches object2's position: objects 3 and 4 are shown
 * for unhideDuration seconds and then hidden, object6 jumps to a random x at fixedY, and a copy of
 * object5Prefab is spawned at object6 and destroyed seven seconds later. The flags and the timer
 * are reset on both arrival and departure, so each visit replays the sequence once, while the
 * flags keep each step from repeating within a visit.
 */
using UnityEngine;

public class TeleportManager : MonoBehaviour
{
    public float minX = -29f;   // Minimum X position for random placement
    public float maxX = -9f;   // Maximum X position for random placement
    public float fixedY = 7f; // Fixed Y position for object 6

    // Object references
    public GameObject object1;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public GameObject object5Prefab;
    public GameObject object6;

    // Timers and state variables
    private bool isAtObject2Location = false;
    private bool hasUnhidObjects = false;
    private bool hasDelayedLocationChange = false;
    private bool hasSpawnedObject5 = false;

    private float unhideDuration = 3f; // How long 3 and 4 stay unhidden
    /// <summary>
    /// Counts seconds since arrival, but only while objects 3 and 4 are still pending; once they
    /// are hidden it stops just past unhideDuration and keeps that value.
    /// </summary>
    private float timer = 0f;
    /// <summary>
    /// Both delays are compared with the same timer measured from arrival, not with each other, so
    /// each fires only if it does not exceed the value the timer stops at; with all three at 3 the
    /// hide, the move and the spawn happen in the same frame.
    /// </summary>
    private float locationChangeDelay = 3f; // Delay for 6's opening time before changing location
    private float spawnDelay = 3f; // Delay for spawning 5 after 6's location change

    void Update()
    {
        // Check if object1 is at object2 location for the first time
        if (!isAtObject2Location && IsObjectAtObject2Location())
        {
            isAtObject2Location = true;
            hasUnhidObjects = false; // Allow objects 3 and 4 to unhide
            timer = 0f; // Start the timer
            hasDelayedLocationChange = false; // Allow delayed location change
            hasSpawnedObject5 = false; // Allow object 5 to spawn
        }
        else if (isAtObject2Location && !IsObjectAtObject2Location())
        {
            isAtObject2Location = false;
            hasUnhidObjects = false;
            timer = 0f;
            hasDelayedLocationChange = false;
            hasSpawnedObject5 = false; // Reset object 5 spawn trigger for the next time
        }

        // If it's the first time object1 is at object2 location, handle objects 3, 4, 5, and 6
        if (isAtObject2Location && !hasUnhidObjects)
        {
            // Also runs in the arrival frame right after the reset, so that frame's time already
            // counts.
            timer += Time.deltaTime;

            if (timer <= unhideDuration)
            {
                object3.SetActive(true);
                object4.SetActive(true);
            }
            else
            {
                object3.SetActive(false);
                object4.SetActive(false);
                // For example at 60 fps the timer first exceeds 3 at about 3.017 s, and that same
                // value also passes both delay checks below in this frame.
                hasUnhidObjects = true; // Mark that we've already unhid objects
            }
        }

        // Wait 3 seconds for 6's opening time before moving it randomly
        if (isAtObject2Location && !hasDelayedLocationChange && timer >= locationChangeDelay)
        {
            MoveObject6Randomly();
            hasDelayedLocationChange = true; // Prevent moving 6 again
        }

        // Spawn object 5 after 3 seconds of 6's location change
        if (isAtObject2Location && !hasSpawnedObject5 && timer >= spawnDelay)
        {
            // MoveObject6Randomly runs earlier in the same frame, so the spawn uses object6's new
            // position; the copy is rotated 90 degrees about z.
            SpawnObject5AtObject6Location();
            hasSpawnedObject5 = true; // Prevent spawning 5 again
        }
    }

    // Function to check if object1 is at object2 location
    bool IsObjectAtObject2Location()
    {
        // Compare positions (using a small threshold to avoid float precision errors)
        return Vector3.Distance(object1.transform.position, object2.transform.position) <= 0.1f;
    }

    // Function to move object6 to a random X position with a fixed Y position
    void MoveObject6Randomly()
    {
        // Randomize the exact X position on object6 (between minX and maxX)
        float randomX = Random.Range(minX, maxX);

        // Set the new position for object6 with fixed Y and random X
        Vector3 randomPosition = new Vector3(randomX, fixedY, object6.transform.position.z);
        // Only x and y are replaced; z keeps object6's own depth.
        object6.transform.position = randomPosition;
    }

    // Function to spawn object 5 at object6's location and then destroy it 7 seconds later
    void SpawnObject5AtObject6Location()
    {
        // Spawn object 5 at object 6's position
        GameObject spawnedObject = Instantiate(object5Prefab, object6.transform.position, Quaternion.Euler(0, 0, 90));
        // Destroy the spawned object after 7 seconds
        Destroy(spawnedObject, 7f);
    }
}
