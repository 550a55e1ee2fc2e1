/*
 * Scores an enemy by its horizontal distance from the flag pole and pays the score out when the
 * enemy is destroyed during play. On destruction it plays the pole's sound, adds the score to
 * UiHandle's total and spawns Hantu at the enemy's last x position.
 */
using UnityEngine;


public class Nilaiku : MonoBehaviour
{
    GameObject TiangAcuan;
    GameObject KameraUtama;
    [SerializeField]
    GameObject Hantu;
    float Score;
    float jarak;
    float PosisiTiang;
    float PosisiKu;
    int ScoreAbsolut;
    int UpdateSkor;
    AudioSource Teriak;
    [SerializeField]
    int ScoreTerkecil = 100;


    // Use this for initialization
    void Start()
    {
        TiangAcuan = GameObject.Find("TiangBenderaDummy");
        KameraUtama = GameObject.Find("Main Camera");
        PosisiTiang = TiangAcuan.transform.position.x;
        Teriak =  TiangAcuan.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        PosisiKu = gameObject.transform.position.x;
        jarak = PosisiKu - PosisiTiang;

        // With ScoreTerkecil 100 and the enemy 2.35 units from the pole, this gives 100 + 235 =
        // 335.
        Score = ScoreTerkecil + Mathf.Abs(ScoreTerkecil * jarak);


        ScoreAbsolut = Mathf.FloorToInt(Score);
    }

    void OnDestroy()
    {
        // Enemies left when the scene unloads were not killed.
        if (!gameObject.scene.isLoaded)
        {
            return;
        }
        // Uses the values from the last Update, since the position is no longer refreshed here.
        Teriak.Play();
        UpdateSkor = KameraUtama.GetComponent<UiHandle>().SkorSaatIni + ScoreAbsolut;
        KameraUtama.GetComponent<UiHandle>().SkorSaatIni = UpdateSkor;
        Instantiate(Hantu, new Vector3(PosisiKu, 0, 0), Quaternion.identity);
    }

}
