// The host's part: the scenes of the build list, built with the names, tags, prefabs and field values
// that the scripts look up (../shared/JOBS.md). Scenes are not written as files and art is blank.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("LevelMenu", LevelMenu);
        for (int i = 1; i <= 60; i++)
        {
            Engine.AddScene("Level " + i, Level);
        }
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Collider(GameObject g, float radius, bool trigger = false)
    {
        CircleCollider2D c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return g;
    }

    // Sets fields as the Inspector does, private serialized ones too: name, value, name, value...
    static T Set<T>(T c, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo f = null;
            for (Type t = c.GetType(); f == null; t = t.BaseType)
            {
                f = t.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            f.SetValue(c, fields[i + 1]);
        }
        return c;
    }

    static GameObject Canvas(string name, GameObject parent = null)
    {
        GameObject canvas = Obj(name, 0, 0, parent);
        canvas.SetActive(false);
        return canvas;
    }

    static GameObject[] Hands(float x, float y, GameObject parent = null)
    {
        var hands = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            hands[i] = Obj("Hand", x - 0.5f + i, y, parent);
            hands[i].AddComponent<SpriteRenderer>();
            hands[i].AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        }
        return hands;
    }

    // Every scene: camera, AudioManager, ButtonManager with Rewards, the kept music and the smoke.
    static GameObject Common()
    {
        GameObject camera = Obj("Main Camera", 0, 0, null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        GameObject audio = Obj("AudioManager");
        AudioManager manager = audio.AddComponent<AudioManager>();
        foreach (FieldInfo f in typeof(AudioManager).GetFields())
        {
            AudioSource Source() => Obj(f.Name, 0, 0, audio).AddComponent<AudioSource>();
            f.SetValue(manager, f.FieldType.IsArray ? new[] { Source(), Source() } : Source());
        }
        GameObject buttons = Obj("ButtonManager");
        buttons.AddComponent<ButtonManager>();
        buttons.AddComponent<Rewards>();
        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<DntDestroyOnLoad>();
        Smoke();
        return camera;
    }

    static GameObject Smoke()
    {
        GameObject smoke = Obj("SmokyTran", 0, 0, null, "Smoky");
        smoke.AddComponent<DestroyAfterLoad>();
        Obj("Smoke", 0, 0, smoke).AddComponent<Animator>();
        return smoke;
    }

    static GameObject Manager()
    {
        GameObject g = Obj("GameManager");
        GameManager manager = g.AddComponent<GameManager>();
        manager.ExitCanvas = Canvas("ExitCanvas", g);
        manager.LovePlayingCanvas = Canvas("LovePlayingCanvas", g);
        manager.OfferCanvas = Canvas("OfferCanvas", g);
        return g;
    }

    static void Loading()
    {
        Common();
        Obj("Loading").AddComponent<loading>();
        GameObject oneShot = Obj("OneShot");
        oneShot.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
        oneShot.AddComponent<DestroyAfterPlay>();
    }

    static void MainMenu()
    {
        Common();
        Manager();
        Obj("UnityAdds").AddComponent<UnityAdds>();
        Set(Obj("GamePromoManager").AddComponent<GamePromoManager>(), "IsPortrait", true, "buttonPlay", new Texture2D(150, 150), "buttonClose", new Texture2D(150, 150),
            "promoData", new PromoData(), "iconPromo", new IconPromo());
        Set(Obj("NativeShare").AddComponent<NativeShare>(), "shareText", "Drop the ball onto the stickmen, 60 levels!");
        Collider(Obj("btnPlay", 0, 3.5f), 0.5f);
        Collider(Obj("btnShare", -1.5f, -4), 0.4f);
        Collider(Obj("btnCredits", 0, -4), 0.4f);
        Collider(Obj("btnPrivacyPolicy", 1.5f, -4), 0.4f);
        Collider(Obj("MenuTrigger", 0, -2.5f), 0.4f, true);
        GameObject ball = Collider(Obj("MenuBall", 0, 1.5f), 0.4f);
        ball.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        MainMenuScript menu = ball.AddComponent<MainMenuScript>();
        menu.hand = Hands(0, 0.8f);
        menu.CreditsCanvas = Canvas("CreditsCanvas");
        menu.IconImage = Obj("IconImage", 0, 2.5f).AddComponent<Image>();
        ball.AddComponent<MainMenuBall>();
    }

    static void LevelMenu()
    {
        Common();
        Manager();
        for (int page = 0; page < 6; page++)
        {
            GameObject p = Obj((page * 10 + 1) + "-" + (page * 10 + 10), page * 5.625f, 0);
            GameObject label = Obj("Label", 0, 4.3f, Obj("Canvas", 0, 0, p));
            label.AddComponent<Text>();
            label.AddComponent<LevelNameTextScript>();
            for (int i = 0; i < 10; i++)
            {
                GameObject level = Obj((page * 10 + i + 1).ToString(), i % 2 * 2.4f - 1.2f, 3 - i / 2 * 1.5f, p);
                GameObject ball = Collider(Obj("LevelBall", 0, 0, level), 0.5f);
                ball.AddComponent<SpriteRenderer>();
                ball.AddComponent<Rigidbody2D>();
                GameObject number = Obj("Number", 0, 0, ball);
                number.AddComponent<MeshRenderer>();
                number.AddComponent<TextMesh>();
                number.AddComponent<SortingScript>();
                Obj("Lock", 0, 0, ball).AddComponent<SpriteRenderer>();
                Hands(0, -0.5f, level);
                ball.AddComponent<LevelSelection>();
                ball.AddComponent<LockedLevels>();
            }
        }
    }

    static GameObject Ball(GameObject[] hands, GameObject effects)
    {
        GameObject ball = Collider(Obj("Ball", 0, 1, null, "Player"), 0.3f);
        ball.AddComponent<Rigidbody2D>();
        Obj("Circle512X512", 0, 0, ball).AddComponent<SpriteRenderer>();
        PlayerScript player = ball.AddComponent<PlayerScript>();
        player.hand = hands;
        player.Effects = effects;
        player.myCol = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        player.SmokyTran = Engine.Prefab(Smoke());
        player.GameManager = Engine.Prefab(Manager());
        return ball;
    }

    static void Rope<T>(string name, float x, bool hinge, GameObject knob) where T : MonoBehaviour, new()
    {
        GameObject rope = Obj(name, x, 3);
        Obj("End", -0.3f, 0, rope);
        Obj("End", 0.3f, 0, rope);
        rope.AddComponent<LineRenderer>();
        var anchor = new Vector2(x, 4.5f);
        if (hinge) rope.AddComponent<HingeJoint2D>().connectedAnchor = anchor;
        else rope.AddComponent<DistanceJoint2D>().connectedAnchor = anchor;
        Set(rope.AddComponent<T>(), "Knob", knob, "mat", new Material());
    }

    static void Level()
    {
        GameObject camera = Common();
        Set(camera.AddComponent<CameraFollow>(), "xMax", 2f, "yMax", 3f, "xMin", -2f, "yMin", 0f);
        Collider(Obj("CameraEdge", 0, -6, camera, "MainCamera"), 0.5f, true);
        GameObject power = Obj("btnPower", 2, 4);
        power.AddComponent<Button>();
        Set(power.AddComponent<TrignometricScale>(), "ScaleLimit", new Vector3(0.1f, 0.1f, 0), "ScaleFrequency", new Vector3(4, 4, 0));
        Obj("Text", 0, 0, power).AddComponent<Text>();
        Obj("PowerUpsText", 2.5f, 4).AddComponent<Text>();
        Obj("BG", 0, 0, null, "BG").AddComponent<SpriteRenderer>();
        Obj("BG", 0, 10, null, "BG").AddComponent<SpriteRenderer>();
        GameObject text = Obj("BGText");
        text.AddComponent<MeshRenderer>();
        text.AddComponent<TextMesh>();
        text.AddComponent<BGTextScript>();

        GameObject effects = Obj("Effects");
        GameObject particles = Obj("Particles", 0, 0, effects);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleSystemRenderer>();
        GameObject[] hands = Hands(0, 1.7f);
        Ball(hands, Engine.Prefab(effects));
        Collider(Obj("Goal", -2, -1, null, "Goal"), 0.3f, true);
        Collider(Obj("GoalChild", 2, -1, null, "GoalChild"), 0.3f);
        GameObject blood = Obj("Blood");
        blood.AddComponent<ParticleSystem>();
        blood.AddComponent<DestroyParticle>();
        Collider(Obj("stickman", 0, -4, null, "stickman"), 0.3f).AddComponent<StickMan>().blood = Engine.Prefab(blood);
        Set(Collider(Obj("DeadZone", 0, -9), 1, true).AddComponent<DeadScript>(), "PlayerPrefab", Engine.Prefab(Ball(hands, effects)));
        Collider(Obj("Gravity", -2, 2.5f, null, "Gravity"), 0.3f, true).AddComponent<GravityScript>();
        Collider(Obj("Hat", 0, 0, Obj("Green hat1", 2, 2.5f), "Hat"), 0.3f, true);
        Obj("Red hat1", -2, -3);

        GameObject backdrop = Obj("ObstacleBG", 1, -2.5f);
        backdrop.AddComponent<SpriteRenderer>();
        Set(Collider(Obj("MoveObstacle", 1, -2.5f), 0.3f).AddComponent<ObstacleMove>(), "obstacleBG", backdrop, "xMin", -2f, "xMax", 2f, "yMin", -3f, "yMax", 0f);
        Collider(Obj("RotateObstacle", -1, -2.5f), 0.3f).AddComponent<ObstacleRotate>();
        Set(Collider(Obj("Lift", 2, -4), 0.4f).AddComponent<MovingSpeed>(), "movPos", new Vector3(0, 2, 0), "upSpeed", 1, "downSpeed", 1, "force", 300);
        Set(Obj("Swing", -1, 4).AddComponent<TrignometricMovement>(), "Distance", new Vector3(1, 0, 0), "MovementFrequency", new Vector3(2, 0, 0));
        Set(Obj("Turner", 1, 4).AddComponent<TrignometricRotation>(), "AngleLimit", new Vector3(0, 0, 45), "RotationFrequency", new Vector3(0, 0, 2));
        Set(Obj("Pulse", 0, 4).AddComponent<TrignometricScale>(), "ScaleLimit", new Vector3(0.2f, 0.2f, 0), "ScaleFrequency", new Vector3(3, 3, 0));
        Set(Obj("Shuttle", -1, -1).AddComponent<TanMov>(), "Distance", new Vector3(0.5f, 0, 0), "MovementFrequency", new Vector3(0.5f, 0, 0));
        Set(Obj("Shuttle2", 1, -1).AddComponent<TanMovement>(), "Distance", new Vector3(0, 0.5f, 0), "MovementFrequency", new Vector3(0, 0.5f, 0));
        Obj("Wheel", 0, -1).AddComponent<RotateScript>().Speed = 2;
        GameObject knob = Engine.Prefab(Obj("Knob"));
        Rope<LineRenderScript>("Rope", -1.5f, true, knob);
        Rope<DistanceJoint2Points>("Rope2", 0, false, knob);
        Rope<DistanceJointLineRender>("Rope3", 1.5f, false, knob);

        GameObject powerBall = Collider(Obj("PowerBall"), 0.1f);
        powerBall.AddComponent<Rigidbody2D>();
        powerBall.AddComponent<BallPowerScript>();
        GameObject plane = Obj("PowerPlane");
        Obj("Hatch", 0, -0.3f, plane);
        plane.AddComponent<PlanePowerScript>().powerBall = Engine.Prefab(powerBall);
        GameObject.Find("ButtonManager").GetComponent<ButtonManager>().PowerPlane = Engine.Prefab(plane);
    }
}
