/*
 * Shows the running score in the score panel each frame; Nilaiku adds to this score. When
 * disabled, it saves the score to PlayerPrefs as Skorint so FinishGame can read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiHandle : MonoBehaviour
{
    GameObject PanelScore;

    [HideInInspector]
    public int SkorSaatIni;

    void Start()
    {
        PanelScore = GameObject.Find("Canvas/PanelSkor/Text");
    }

    void Update()
    {
        PanelScore.GetComponent<Text>().text = SkorSaatIni.ToString();
    }

    void OnDisable()
    {
        PlayerPrefs.SetInt("Skorint", SkorSaatIni);
        PlayerPrefs.Save();
    }
}
