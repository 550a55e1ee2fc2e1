/*
 * Runs the play scene's start countdown, ends the run and handles the pause and menu buttons. A
 * three-second timer shows Ready, then Start, then hides both. Every frame it checks CountUpToDie
 * and JustDie, which HealthBuoy sets, and loads scene 4 when either says the player is dead. The
 * cursor is hidden for play and shown again when the component is disabled or the game is paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyMainScene : MonoBehaviour
{
    float WaktuMulai = 3f;
    GameObject ReadyText;
    GameObject StartText;
    bool LagiPause = false;
    bool GameMulai = false;

    [HideInInspector]
    public int CountUpToDie;

    [HideInInspector]
    public bool JustDie = false;
    // Use this for initialization
    void Start()
    {
        // Both objects must exist under Canvas when the scene starts. Start is hidden so only
        // Ready shows first.
        ReadyText = GameObject.Find("Canvas/Ready");
        StartText = GameObject.Find("Canvas/Start");
        StartText.SetActive(false);
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Starting from 3 s, Ready shows for the first 2 s and Start for the last 1 s, then both
        // are hidden.
        WaktuMulai -= Time.deltaTime;
        if (WaktuMulai < 0)
        {
            ReadyText.SetActive(false);
            StartText.SetActive(false);
            GameMulai = true;
        }
        else if (WaktuMulai < 1)
        {
            ReadyText.SetActive(false);
            StartText.SetActive(true);
        }

        // Three hits end the run, or a single hit from an object that HealthBuoy marks with
        // IniTiang.
        if (CountUpToDie >= 3 || JustDie == true)
        {
            SceneManager.LoadScene(4);
        }

    }
    void OnDisable()
    {
        Cursor.visible = true;
    }
    public void DummyBack()
    {
        SceneManager.LoadScene(0);
    }
    public void DummyGo()
    {

        SceneManager.LoadScene(3);

    }

    public void DummyOver()
    {
        SceneManager.LoadScene(4);
    }

    /// <summary>
    /// Toggles pause. The first call shows CanvasPause, makes it clickable, freezes time with
    /// timeScale 0 and shows the cursor; the next call undoes each step.
    /// </summary>
    public void PauseGame()
    {
        ///FUNGSI BUAT PAUSE GAME
        if (LagiPause == false)
        {
            GameObject.Find("CanvasPause").GetComponent<CanvasGroup>().alpha = 1;
            GameObject.Find("CanvasPause").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("CanvasPause").GetComponent<CanvasGroup>().blocksRaycasts = true;
            LagiPause = true;
            Time.timeScale = 0;
            Cursor.visible = true;
        }
        else if (LagiPause == true)
        {
            GameObject.Find("CanvasPause").GetComponent<CanvasGroup>().alpha = 0;
            GameObject.Find("CanvasPause").GetComponent<CanvasGroup>().interactable = false;
            GameObject.Find("CanvasPause").GetComponent<CanvasGroup>().blocksRaycasts = false;
            LagiPause = false;
            Time.timeScale = 1;
            Cursor.visible = false;
        }

    }

    public void ResumeGame()
    {
        // Resume uses the same toggle, so it only unpauses when called while paused.
        PauseGame();
    }
    public void LariKeMenu()
    {
        // timeScale is reset before loading because it is global and would otherwise stay 0 in the
        // next scene.
        LagiPause = false;
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
    public void BuatGameBaru()
    {
        LagiPause = false;
        Time.timeScale = 1;
        SceneManager.LoadScene(1);

    }
}
