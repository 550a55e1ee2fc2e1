/*
 * Shows the score saved under Skorint on the end screen. Its buttons reload the game (scene 1) or
 * return to the menu (scene 0).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinishGame : MonoBehaviour
{
    GameObject MenampilkanSkor;
    int Skornya;
    // Use this for initialization
    void Start()
    {
        MenampilkanSkor = GameObject.Find("Canvas/SkorYangDidapat");
        // Read once at start; a missing key gives 0.
        Skornya = PlayerPrefs.GetInt("Skorint");


    }

    // Update is called once per frame
    void Update()
    {
        MenampilkanSkor.GetComponent<Text>().text = Skornya.ToString();
    }

    public void CobaLagi()
    {
        SceneManager.LoadScene(1);
    }

    public void BalikKeMenu()
    {
        SceneManager.LoadScene(0);
    }
}
