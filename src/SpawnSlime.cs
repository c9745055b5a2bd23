/*
 * Start runs as a coroutine that spawns objectToSpawn at spawnPoint immediately, then again every
 * spawnInterval seconds (300 by default) for as long as this object is active.
 */
using System.Collections;
using UnityEngine;

public class SpawnSlime : MonoBehaviour
{
    public GameObject objectToSpawn;
    public Transform spawnPoint;
    public float spawnInterval = 300f;

    IEnumerator Start()
    {
        while (true)
        {
            Instantiate(objectToSpawn, spawnPoint.position, Quaternion.identity);
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
