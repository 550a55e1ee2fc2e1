/*
 * Raises the flag by a fixed 0.0016 units each physics step for 45 seconds, then asks
 * DummyMainScene to load scene 3.
 */
using UnityEngine;


public class Timer : MonoBehaviour
{
    Vector3 posisi;
    public float waktu;
    public GameObject bendera;

    void Start()
    {
        posisi = new Vector3(0, 0.0016f, 0);
    }

    void FixedUpdate()
    {
        waktu += Time.deltaTime;

        // With a 0.02 s step, 45 s is 2250 steps, which is about 3.6 units of rise.
        if (waktu <= 45f)
        {
            bendera.transform.position += posisi;
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<DummyMainScene>().DummyGo();

        }
    }
}
