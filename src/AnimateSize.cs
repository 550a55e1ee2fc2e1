using UnityEngine;
using UnityEngine.UI;

public class AnimateSize : MonoBehaviour
{
    GameObject UkuranButton;

    // Use this for initialization
    void Start()
    {
        UkuranButton = gameObject;

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {

        // Resizes the referenced button to 100 by 50 when clicked; the click needs a collider on
        // this object to arrive.
        UkuranButton.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 50);


    }

}
