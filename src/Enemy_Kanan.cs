/*
 * Moves an enemy left at a random whole speed from 1 to 5. It removes the enemy when it touches an
 * object tagged Gun while the left mouse button is held, and plays its death sound where it was.
 */
using UnityEngine;

public class Enemy_Kanan : MonoBehaviour
{
    public float speed;

    Collider2D ditembak;
    AudioSource mati;
    public bool move = true;
    // Use this for initialization
    void Start()
    {
        speed = Random.Range(1, 6);
        ditembak = gameObject.GetComponent<PolygonCollider2D>();
        mati = gameObject.GetComponent<AudioSource>();
    }
    void Update()
    {
        if (move == true)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
    }

    void OnCollisionEnter2D(Collision2D tabrak)
    {
        if (tabrak.gameObject.tag == "Gun" && Input.GetMouseButton(0))
        {
            move = false;
            // The clip plays from a separate temporary source, so it keeps sounding after this
            // object is destroyed.
            AudioSource.PlayClipAtPoint(mati.clip, transform.position);
            Destroy(gameObject);
        }
    }

}
