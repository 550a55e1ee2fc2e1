using UnityEngine;

public class Jepang_Kanan : MonoBehaviour
{
    bool isSpawning;
    public float minTime;
    public float maxTime;
    public GameObject enemy;

    void NewSpawn()
    {
        Vector3 hadir = new Vector3(8, -1, 0);
        Instantiate(enemy, hadir, Quaternion.identity);
    }

    private System.Collections.IEnumerator SpawnObject(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        NewSpawn();
        isSpawning = false;
    }

    /// <summary>
    /// Spawns on the right edge at (8, -1).
    /// </summary>
    void Start()
    {

    }

    void Update()
    {
        // One pending spawn at a time, with a random delay between minTime and maxTime.
        if (!isSpawning)
        {
            isSpawning = true;
            StartCoroutine(SpawnObject(Random.Range(minTime, maxTime)));
        }
    }
}
