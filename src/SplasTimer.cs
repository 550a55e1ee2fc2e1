/*
 * Removes the splash image 1.5 seconds after it appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplasTimer : MonoBehaviour
{
    float alp;
    float WaktuSplash = 1.5f;

    void Start()
    {
        alp = gameObject.GetComponent<Image>().color.a;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed physics step.
        WaktuSplash -= Time.deltaTime;

        if (WaktuSplash < 0)
        {
            Destroy(gameObject);

        }
    }

}
