using UnityEngine;

public class Shoot : MonoBehaviour
{
    Vector3 mousePosition;
    public float moveSpeed;

    Collider2D tembak;
    AudioSource suara_tembak;
    // Use this for initialization
    void Start()
    {
        tembak = gameObject.GetComponent<CircleCollider2D>();
        suara_tembak = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        // moveSpeed is the lerp fraction per frame: 1 snaps to the mouse, smaller values lag.
        transform.position = Vector2.Lerp(transform.position, mousePosition, moveSpeed);

        // The gun collider exists only while the button is held, so enemies die only during a
        // shot.
        if (Input.GetMouseButton(0))
        {
            OnMouseDown();
            // Started again once it ends, so the sound repeats while firing.
            if (!suara_tembak.isPlaying)
            {
                suara_tembak.Play();
            }
        }
        else
        {
            tembak.enabled = false;
        }

    }

    private void OnMouseDown()
    {
        tembak.enabled = true;
    }
}
