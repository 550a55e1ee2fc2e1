/*
 * Takes a life when anything enters this object's trigger. The object destroys itself and hides
 * the first active health icon, checking Health1, then Health2, then Health3. It then adds one to
 * the hit count on the main camera's DummyMainScene; with IniTiang set in the Inspector, it also
 * sets JustDie so the run ends at once.
 */
using UnityEngine;

public class HealthBuoy : MonoBehaviour
{
    GameObject Health1;
    GameObject Health2;
    GameObject Health3;
    GameObject KameraUtama;
    [SerializeField]
    bool IniTiang;

    // Use this for initialization
    void Start()
    {
        Health1 = GameObject.Find("Canvas/Health1");
        Health2 = GameObject.Find("Canvas/Health2");
        Health3 = GameObject.Find("Canvas/Health3");
        KameraUtama = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D Tubruk)
    {
        if (Tubruk)
        {
            // Destroy takes effect at the end of the frame, so the rest of this method still runs.
            Destroy(gameObject);
            if (Health1.activeSelf == true)
            {
                Health1.SetActive(false);
            }
            else if (Health2.activeSelf == true)
            {
                Health2.SetActive(false);
            }
            else if (Health3.activeSelf == true)
            {
                Health3.SetActive(false);
            }

            if (IniTiang == true)
            {
                KameraUtama.GetComponent<DummyMainScene>().JustDie = true;
                
            }


            // DummyMainScene loads the end scene once this count reaches 3.
            KameraUtama.GetComponent<DummyMainScene>().CountUpToDie = KameraUtama.GetComponent<DummyMainScene>().CountUpToDie + 1;

        }
    }
}
