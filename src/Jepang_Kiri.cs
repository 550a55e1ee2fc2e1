using UnityEngine;

public class Jepang_Kiri : MonoBehaviour
{
    bool isSpawning;
    public float minTime;
    public float maxTime;
    public GameObject enemy;

    void NewSpawn()
    {
        // Spawns on the left edge at (-8, -1).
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
        // Only schedules when no spawn is pending; the flag clears after each spawn.
        if (!isSpawning)
        {
            isSpawning = true;
            StartCoroutine(SpawnObject(Random.Range(minTime, maxTime)));
        }
    }
}
