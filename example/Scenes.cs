// The host's part, as Unity's scene files: each scene's objects and inspector fields, with no art.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index 0 is the menu and 1 the game; index 2 is only a camera with MainMenuScript, and
    /// indices 3 and 4 share one builder, so the two finish screens hold the same objects and
    /// differ only by index.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Game;
        Engine.scenes[2] = () => Make("Main Camera", null, 0, 0, typeof(Camera), typeof(MainMenuScript));
        Engine.scenes[3] = Engine.scenes[4] = Finish;
    }

    /// <summary>
    /// The new object adds itself to Engine.objects; parts are added in the given order, so
    /// GetComponent&lt;MonoBehaviour&gt; later returns the first script listed.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, params Type[] parts)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        foreach (Type part in parts)
        {
            g.AddComponent(part);
        }
        return g;
    }

    // Private [SerializeField] ones too, as Unity's serializer does.
    static void Set(object script, string field, object value)
    {
        // A field name that matches nothing makes GetField return null, so SetValue throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    static void Menu()
    {
        // Camera.main looks for the name Main Camera, and mouse clicks are mapped through that
        // camera.
        Make("Main Camera", null, 0, 0, typeof(Camera), typeof(MainMenuScript));
        GameObject canvas = Make("Canvas", null, 0, 0);
        Make("Splash", canvas, 0, 0, typeof(Image), typeof(SplasTimer));
        // The collider lets mouse clicks reach AnimateSize; the RectTransform starts at 0x0.
        Make("Mulai", canvas, 0, 0, typeof(RectTransform), typeof(CircleCollider2D), typeof(AnimateSize));
    }

    static void Game()
    {
        Make("Main Camera", null, 0, 0, typeof(Camera), typeof(DummyMainScene), typeof(UiHandle));
        GameObject canvas = Make("Canvas", null, 0, 0);
        Make("Ready", canvas, 0, 0, typeof(Text));
        Make("Start", canvas, 0, 0, typeof(Text));
        foreach (string health in new[] { "Health1", "Health2", "Health3" })
        {
            Make(health, canvas, 0, 0, typeof(Image));
        }
        Make("Text", Make("PanelSkor", canvas, 0, 0), 0, 0, typeof(Text));
        // The pause panel begins hidden and takes no clicks.
        CanvasGroup pause = Make("CanvasPause", null, 0, 0, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        pause.alpha = 0;
        pause.interactable = pause.blocksRaycasts = false;

        // The pole sits at (0, -1) in line with the buoys; IniTiang set to true sets it apart from
        // the four plain buoys below, which share its HealthBuoy script.
        GameObject tiang = Make("TiangBenderaDummy", null, 0, -1, typeof(AudioSource), typeof(CircleCollider2D), typeof(HealthBuoy));
        tiang.GetComponent<Collider2D>().isTrigger = true;
        Set(tiang.GetComponent<HealthBuoy>(), "IniTiang", true);
        foreach (float x in new float[] { -5, -3, 3, 5 })
        {
            Make("Buoy", null, x, -1, typeof(CircleCollider2D), typeof(HealthBuoy)).GetComponent<Collider2D>().isTrigger = true;
        }
        GameObject bendera = Make("Bendera", null, 0, -1, typeof(Timer));
        // Timer's bendera field points back at the object holding it.
        bendera.GetComponent<Timer>().bendera = bendera;
        GameObject gun = Make("Gun", null, 0, 0, typeof(Shoot), typeof(CircleCollider2D), typeof(AudioSource));
        gun.tag = "Gun";
        gun.GetComponent<Shoot>().moveSpeed = 1;

        // Prefabs are objects that the scene holds inactive.
        GameObject hantu = Make("Hantu", null, 0, 0);
        hantu.SetActive(false);
        foreach ((string name, Type spawner, Type walk) in new[]
        {
            ("Belanda Kanan", typeof(Belanda_Kanan), typeof(Enemy_Kanan)),
            ("Belanda Kiri", typeof(Belanda_Kiri), typeof(Enemy_Kiri)),
            ("Jepang Kanan", typeof(Jepang_Kanan), typeof(Enemy_Kanan)),
            ("Jepang Kiri", typeof(Jepang_Kiri), typeof(Enemy_Kiri)),
        })
        {
            // The Rigidbody2D matters: the stub engine reports contacts only for pairs in which at
            // least one side has one, and the buoys and pole have none.
            GameObject enemy = Make(name, null, 0, 0, walk, typeof(Nilaiku), typeof(AudioSource), typeof(PolygonCollider2D), typeof(Rigidbody2D));
            enemy.SetActive(false);
            Set(enemy.GetComponent<Nilaiku>(), "Hantu", hantu);
            // The spawner is this object's only part, so GetComponent<MonoBehaviour> returns it.
            MonoBehaviour script = Make(name + " Spawner", null, 0, 0, spawner).GetComponent<MonoBehaviour>();
            // Spawn intervals lie between 2 and 6 seconds, which J5 checks with a little slack.
            Set(script, "minTime", 2f);
            Set(script, "maxTime", 6f);
            Set(script, "enemy", enemy);
        }
    }

    static void Finish()
    {
        Make("Main Camera", null, 0, 0, typeof(Camera), typeof(FinishGame));
        Make("SkorYangDidapat", Make("Canvas", null, 0, 0), 0, 0, typeof(Text));
    }
}
