/*
 * Drives the game end to end through Program.Command, with the same typed commands a player would
 * send, and checks scene indices, objects found by path, their text and activity, and the sounds
 * reported by show. The constructor rebuilds a clean menu before each test. It resets the static
 * time scale and button, then runs one frame so that the engine's remembered button state is
 * released and any load or destruction left pending by the last test is flushed. It clears the
 * sounds that frame may play and loads scene 0. Times are counted in frames of 0.02 s.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        Scenes.Register();
        Time.timeScale = 1;
        Input.leftButton = false;
        Engine.Frame();
        AudioSource.played.Clear();
        Engine.Load(0);
    }

    /// <summary>
    /// Runs the commands in order and joins what they print.
    /// </summary>
    static string Do(params string[] lines) => string.Concat(lines.Select(Program.Command));

    /// <summary>
    /// One frame is needed after the press because a scene load takes effect only at the end of a
    /// frame.
    /// </summary>
    static void Game() => Do("press GameBaru", "wait 0.02");

    static GameObject Find(string path) => GameObject.Find(path);

    static string TextOf(string path) => Find(path).GetComponent<Text>().text;

    /// <summary>
    /// Clones the inactive prefab built with the game scene; the stub's clone is active, so it
    /// starts moving at once.
    /// </summary>
    static GameObject Enemy(string prefab, float x, float y) =>
        Object.Instantiate(Engine.objects.First(g => g.name == prefab), new Vector3(x, y, 0), Quaternion.identity);

    // Runs the frames, noting each enemy where and when it appears, then setting it aside.
    static List<(string name, float x, float y, float time)> Play(int frames)
    {
        var spawned = new List<(string, float, float, float)>();
        for (int frame = 1; frame <= frames; frame++)
        {
            Engine.Frame();
            // A deactivated clone has activeSelf false, so it is noted only once and can no longer
            // walk into a buoy or the pole and end the game; frame * 0.02 is the elapsed time only
            // while timeScale is 1.
            foreach (GameObject g in Engine.objects.Where(g => g.activeSelf && g.name.EndsWith("(Clone)")).ToList())
            {
                spawned.Add((g.name, g.transform.position.x, g.transform.position.y, frame * 0.02f));
                g.SetActive(false);
            }
        }
        return spawned;
    }

    [Fact]
    public void J1_MenuButtonsLoadTheirScenesAndQuit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Do("press Credit", "wait 0.02");
        Assert.Equal(2, Engine.scene);
        Do("press BalikKeMenu", "wait 0.02");
        Assert.Equal(0, Engine.scene);
        Do("press Keluar");
        Assert.True(quit);
        Game();
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J2_SplashGoesAfterOneAndAHalfSeconds()
    {
        // 1.46 s is 73 frames and 1.52 s is 76, so the splash must disappear between them.
        Do("wait 1.46");
        Assert.NotNull(Find("Canvas/Splash"));
        Do("wait 0.06");
        Assert.Null(Find("Canvas/Splash"));
    }

    [Fact]
    public void J3_ClickedButtonGrows()
    {
        // At (2, 2) the mouse is about 2.83 from Mulai, outside the 0.5 collider radius, so the
        // click misses; at (0, 0) it hits.
        Assert.Contains("Canvas/Mulai 0.00 0.00 size=0x0", Do("mouse 2 2", "down", "wait 0.02", "up", "wait 0.02", "show"));
        Assert.Contains("Canvas/Mulai 0.00 0.00 size=100x50", Do("mouse 0 0", "down", "wait 0.02", "show"));
    }

    [Fact]
    public void J4_CountdownShowsReadyThenStartAndHidesTheCursorInPlay()
    {
        Game();
        // Counting frames of the game scene: after 1 frame Ready shows, after 101 frames (2.02 s)
        // Start has replaced it, and after 153 frames (3.06 s) both are gone.
        Play(1);
        Assert.NotNull(Find("Canvas/Ready"));
        Assert.Null(Find("Canvas/Start"));
        Assert.False(Cursor.visible);
        Play(100);
        Assert.Null(Find("Canvas/Ready"));
        Assert.NotNull(Find("Canvas/Start"));
        Play(52);
        Assert.Null(Find("Canvas/Ready"));
        Assert.Null(Find("Canvas/Start"));
        Do("press DummyBack", "wait 0.02");
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void J5_EachSpawnerPutsItsEnemyAtItsEdgeOneAtATime()
    {
        Game();
        // 400 frames is 8 s; the first interval is measured from the start, and the 6.1 bound lets
        // a frame overrun the 6 s maximum.
        var spawned = Play(400);
        foreach (string prefab in new[] { "Belanda Kanan", "Belanda Kiri", "Jepang Kanan", "Jepang Kiri" })
        {
            var mine = spawned.Where(s => s.name == prefab + "(Clone)").ToList();
            Assert.NotEmpty(mine);
            Assert.All(mine, s => Assert.Equal((prefab.EndsWith("Kanan") ? 8f : -8f, -1f), (s.x, s.y)));
            float last = 0;
            foreach (var s in mine)
            {
                Assert.InRange(s.time - last, 2f, 6.1f);
                last = s.time;
            }
        }
    }

    [Fact]
    public void J6_EnemiesWalkToThePoleAtAWholeSpeed()
    {
        Game();
        // At y 3 the enemies are four units above the buoys and pole, so nothing touches; after 50
        // frames each has moved exactly its speed, which is therefore in units per second.
        GameObject kanan = Enemy("Belanda Kanan", 8, 3), kiri = Enemy("Jepang Kiri", -8, 3);
        Do("wait 1");
        float speed = kanan.GetComponent<Enemy_Kanan>().speed;
        Assert.Contains(speed, new[] { 1f, 2f, 3f, 4f, 5f });
        Assert.Equal(8 - speed, kanan.transform.position.x, 3);
        speed = kiri.GetComponent<Enemy_Kiri>().speed;
        Assert.Contains(speed, new[] { 1f, 2f, 3f, 4f, 5f });
        Assert.Equal(-8 + speed, kiri.transform.position.x, 3);
    }

    [Fact]
    public void J7_GunFollowsTheMouseAndFiresOnlyWhileHeld()
    {
        Game();
        Collider2D gun = Find("Gun").GetComponent<Collider2D>();
        Do("mouse 2 3", "wait 0.02");
        Assert.Equal((2f, 3f), (gun.transform.position.x, gun.transform.position.y));
        Assert.False(gun.enabled);
        // The first show clears earlier sounds, so the second reports just the gun's shot.
        Assert.Contains("played: Gun\n", Do("show", "down", "wait 0.02", "show"));
        Assert.True(gun.enabled);
        Do("up", "wait 0.02");
        Assert.False(gun.enabled);
    }

    [Fact]
    public void J8_HeldGunKillsAndScoresByDistance()
    {
        Game();
        GameObject enemy = Enemy("Belanda Kanan", 8, 3);
        Do("mouse 8 3", "wait 0.1");
        Assert.Contains(enemy, Engine.objects); // with the button up nothing dies
        // One frame with the button down kills the enemy, plays a one-shot sound and a sound on
        // TiangBenderaDummy, and leaves a Hantu clone at y 0.
        string played = Do("show", "down", "wait 0.02", "show");
        Assert.DoesNotContain(enemy, Engine.objects);
        Assert.Contains("One shot audio, TiangBenderaDummy", played);
        Transform ghost = Find("Hantu(Clone)").transform;
        Assert.Equal(0, ghost.position.y);
        Assert.InRange(ghost.position.x, 7.3f, 8);
        Do("wait 0.02");
        // The score is 100 plus a hundred times the ghost's distance from x 0, so a ghost at 7.5
        // gives floor(100 + 750) = 850.
        Assert.Equal(Mathf.FloorToInt(100 + Mathf.Abs(100 * ghost.position.x)).ToString(), TextOf("Canvas/PanelSkor/Text"));
    }

    [Fact]
    public void J9_EnemiesAtTheBuoysTakeTheLivesInOrderAndTheThirdEndsTheGame()
    {
        Game();
        Do("wait 0.02");
        GameObject[] lives = { Find("Canvas/Health1"), Find("Canvas/Health2"), Find("Canvas/Health3") };
        int lost = 0;
        // Enemies dropped straight onto the buoys at 5, -5 and -3 each remove that buoy and take
        // the next life in order, Health1 first, whichever buoy is hit.
        foreach (float x in new float[] { 5, -5, -3 })
        {
            Assert.Equal(1, Engine.scene);
            Enemy("Belanda Kanan", x, -1);
            Do("wait 0.02");
            Assert.DoesNotContain(Engine.objects, g => g.name == "Buoy" && g.transform.position.x == x);
            Assert.Equal(lives.Take(++lost), lives.Where(g => !g.activeSelf));
        }
        // One more frame is needed after the third lost life before scene 4 is loaded.
        Do("wait 0.02");
        Assert.Equal(4, Engine.scene);
    }

    [Fact]
    public void J9_EnemyAtThePoleEndsTheGameAtOnce()
    {
        Game();
        Enemy("Jepang Kiri", 0, -1);
        Do("wait 0.04");
        Assert.Equal(4, Engine.scene);
    }

    [Fact]
    public void J10_FlagRisesFor45SecondsThenTheGameIsWon()
    {
        Game();
        // 2200 frames is 44 s, and the flag rises 0.0016 a frame (0.08 a second) from -1 to 2.52;
        // 60 more frames pass 45 s and load scene 3.
        Play(2200);
        Assert.Equal(1, Engine.scene);
        Assert.Equal(-1 + 0.0016 * 2200, Find("Bendera").transform.position.y, 2);
        Play(60);
        Assert.Equal(3, Engine.scene);
    }

    [Fact]
    public void J11_PauseFreezesTheGameUntilResumedOrLeft()
    {
        Game();
        GameObject enemy = Enemy("Belanda Kanan", 8, 3);
        Transform flag = Find("Bendera").transform;
        Do("wait 0.1", "press PauseGame");
        CanvasGroup pause = Find("CanvasPause").GetComponent<CanvasGroup>();
        // Pausing shows the panel, makes it clickable, stops time and shows the cursor.
        Assert.Equal((1f, true, true, 0f, true), (pause.alpha, pause.interactable, pause.blocksRaycasts, Time.timeScale, Cursor.visible));
        (float x, float y, int count) = (enemy.transform.position.x, flag.position.y, Engine.objects.Count);
        // 400 frames at time scale 0 must move nothing and spawn nothing.
        Do("wait 8");
        Assert.Equal((x, y, count), (enemy.transform.position.x, flag.position.y, Engine.objects.Count));
        Do("press ResumeGame", "wait 0.1");
        Assert.Equal((0f, false, false, 1f, false), (pause.alpha, pause.interactable, pause.blocksRaycasts, Time.timeScale, Cursor.visible));
        Assert.True(enemy.transform.position.x < x && flag.position.y > y);
        Do("press PauseGame", "press LariKeMenu", "wait 0.02");
        Assert.Equal((0, 1f), (Engine.scene, Time.timeScale));
        Do("press GameBaru", "wait 0.02", "press PauseGame", "press BuatGameBaru", "wait 0.02");
        Assert.Equal((1, 1f), (Engine.scene, Time.timeScale));
    }

    [Fact]
    public void J12_FinishScreensShowTheScoreOfTheGameJustPlayed()
    {
        Game();
        Enemy("Jepang Kiri", -8, 3);
        Do("mouse -8 3", "down", "wait 0.04", "up");
        string score = TextOf("Canvas/PanelSkor/Text");
        Assert.NotEqual("0", score);
        Enemy("Jepang Kiri", -8, 3);
        // A second enemy is left alive, and show clears the sounds, so any sound played while
        // losing would appear in played.
        Do("wait 0.02", "show", "press DummyOver", "wait 0.04");
        Assert.Empty(AudioSource.played); // the enemy left alive was not killed
        Assert.Equal(score, TextOf("Canvas/SkorYangDidapat"));
        Do("press CobaLagi", "wait 0.02", "press DummyGo", "wait 0.04");
        // A new game resets the score, so its win screen shows 0.
        Assert.Equal((3, "0"), (Engine.scene, TextOf("Canvas/SkorYangDidapat")));
        Do("press BalikKeMenu", "wait 0.02");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void J13_DirectButtonsLoadMenuWinAndGameOver()
    {
        foreach ((string button, int scene) in new[] { ("DummyBack", 0), ("DummyGo", 3), ("DummyOver", 4) })
        {
            Engine.Load(0);
            Game();
            Do("press " + button, "wait 0.02");
            Assert.Equal(scene, Engine.scene);
        }
    }
}
