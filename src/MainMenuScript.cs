using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Scene indices: 0 menu, 1 game, 2 credits.
    /// </summary>
    public void GameBaru()
    {
        SceneManager.LoadScene(1);
    }

    public void Credit()
    {
        SceneManager.LoadScene(2);
    }

    public void Keluar()
    {
        // Has no effect in the editor; only closes a built player.
        Application.Quit();
    }

    public void BalikKeMenu()
    {
        SceneManager.LoadScene(0);
    }


}
