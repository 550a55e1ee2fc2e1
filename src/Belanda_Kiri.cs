/*
 * Keeps spawning the enemy prefab at (-8, -1, 0). Before each spawn it waits a random time between
 * minTime and maxTime.
 */
using UnityEngine;

public class Belanda_Kiri : MonoBehaviour
{
    bool isSpawning;
    public float minTime;
    public float maxTime;
    public GameObject enemy;

    void NewSpawn()
    {
        Vector3 hadir = new Vector3(-8, -1, 0);
        Instantiate(enemy, hadir, Quaternion.identity);
    }

    private System.Collections.IEnumerator SpawnObject(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        NewSpawn();
        isSpawning = false;
    }

    void Start()
    {

    }

    void Update()
    {
        if (!isSpawning)
        {
            // Set before the coroutine starts, so only one wait is pending at a time; SpawnObject
            // clears it after spawning.
            isSpawning = true;
            StartCoroutine(SpawnObject(Random.Range(minTime, maxTime)));
        }
    }
}
