// The host's part: each level's objects built in code, as the scenes would hold them. Scenes are
// not written; missing art and clips are blank placeholders named after their field.
using System.Reflection;
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Names for the elements of any Texture[] field called flags, by index: flags[0] is named aus
    /// and flags[3] chi; Add expects such an array to hold at most these ten.
    /// </summary>
    static readonly string[] flagOrder = { "aus", "bel", "bra", "chi", "eng", "ger", "ire", "sco", "thi", "wal" };

    /// <summary>
    /// Each builder runs inside Engine.Load after the old level's objects are removed; the keys are
    /// the level names that Program's first argument selects.
    /// </summary>
    public static void Register()
    {
        Engine.Register("main_menu", MainMenu);
        Engine.Register("Play", Play);
        Engine.Register("Pool", Pool);
    }

    static void MainMenu()
    {
        var menu = new GameObject("main_menu");
        menu.AddComponent<AudioSource>();
        // Add fills the script's public art, clip and style fields before the objects below are
        // assigned to it.
        var script = Add<main_menu>(menu);
        script.slectionPlayr = new GameObject("slectionPlayr");
        // Hidden objects start inactive, so Engine.Frame gives their scripts no Start, Update or
        // OnGUI until something activates them.
        script.slectionOpponent = Hidden("slectionOpponent");
        script.slectionOpponentFlags = Hidden("slectionOpponentFlags");
        script.versusFlags = Hidden("versusFlags");
        script.SoundLbl = new GameObject("SoundLbl");
    }

    static void Play()
    {
        var cam = Make("Main Camera", -32.3f, 3, 6.15f);
        cam.tag = "MainCamera";
        cam.transform.eulerAngles = new Vector3(20, 90, 0);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        // The game controller sits on the camera, and each field set below is one of its own.
        var game = Add<Controller>(cam);
        // manna carries ball and becomes the cue ball prefab; as a prefab it leaves the level's
        // list, so it gets no frames and Program's commands cannot find it by name.
        var manna = Ball("manna", -21.3f, 6.15f);
        manna.AddComponent<ball>();
        game.ball_pre = Engine.Prefab(manna);
        // Each colour is built by Ball, so it carries restrict, and is then kept out of the level
        // as a prefab.
        game.yellow_pre = Engine.Prefab(Ball("yellow", -20.3f, 10.15f));
        game.green_pre = Engine.Prefab(Ball("green", -20.3f, 2.15f));
        game.brown_pre = Engine.Prefab(Ball("brown", -20.3f, 6.15f));
        game.blue_pre = Engine.Prefab(Ball("blue", -6.5f, 6.15f));
        game.pink_pre = Engine.Prefab(Ball("pink", 7, 6.15f));
        game.black_pre = Engine.Prefab(Ball("black", 17, 6.15f));
        game.laal = new GameObject("laal");
        // Rows 0 to 3 hold 1, 2, 3 and 4 reds, red1 to red10, parented under laal; row r sits at x
        // 8 + 0.9r with z spread round 6.15, so row 2 (red4 to red6) lies at x 9.8 and z 5.15,
        // 6.15 and 7.15.
        for (int row = 0, n = 1; row < 4; row++)
            for (int i = 0; i <= row; i++, n++)
                Ball("red" + n, 8 + row * 0.9f, 6.15f + i - row / 2f).transform.parent = game.laal.transform;
        game.tble = Make("table", -6.5f, -2.5f, 6.15f);
        // These three objects get no script or body added.
        new GameObject("pborder");
        new GameObject("Leather");
        new GameObject("Pocket Net");
        game.danda = Make("danda", -33.3f, -0.8254167f, 6.15f);
        game.danda.AddComponent<Rigidbody>();
        game.top_cam = new GameObject("top_cam");
        game.top_cam.AddComponent<Camera>();
        // The top camera follows the table's transform.
        Add<SmoothFollow>(game.top_cam).target = game.tble.transform;
        game.lr = new GameObject("aim line").AddComponent<LineRenderer>();
        game.blr = new GameObject("ball line").AddComponent<LineRenderer>();
        // Six pockets, pocket1 to pocket6, each with an AudioSource and the snooker pocket script.
        Pockets<pocket>();
        // TimmeerGame and its timer start inactive, so the 30 s count does not run until
        // TimmeerGame is activated.
        game.TimmeerGame = Hidden("TimmeerGame");
        var timer = Add<gameTimer>(game.TimmeerGame);
        timer.gameWin = Hidden("gameWin");
        // As a child of TimmeerGame, gameWin is removed along with it and stays inactive in the
        // hierarchy while its parent is.
        timer.gameWin.transform.parent = game.TimmeerGame.transform;
        Add<gameWin>(timer.gameWin);
        new GameObject("AdsManager").AddComponent<AdsManager>();
        var music = new GameObject("music");
        music.AddComponent<AudioSource>();
        Add<muyic>(music);
    }

    static void Pool()
    {
        var cam = Make("Main Camera", 69, 30, -18);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        var game = Add<Controllerr>(cam);
        // The pool cue ball is made directly, not with Ball, so it has no restrict; ballr finds
        // moving balls by the ball_ name prefix instead.
        var manna = Make("manna", 44, 20, -18);
        manna.AddComponent<Rigidbody>();
        manna.AddComponent<ballr>();
        game.ball_pre = Engine.Prefab(manna);
        game.full = new GameObject("full");
        game.half = new GameObject("half");
        // Five rows give fifteen balls, ball_1 to ball_15: those below 8 go under full, those
        // above under half, and ball_8 keeps no parent, so ballr.group gives it 0. Row r sits at x
        // -5 - 1.8r, spaced 2 apart in z round -18: row 1, ball_2 and ball_3, lies at z -19 and
        // -17.
        for (int row = 0, n = 1; row < 5; row++)
            for (int i = 0; i <= row; i++, n++)
            {
                var one = Make("ball_" + n, -5 - row * 1.8f, 20, -18 + (i - row / 2f) * 2);
                one.AddComponent<Rigidbody>();
                if (n != 8) one.transform.parent = (n < 8 ? game.full : game.half).transform;
            }
        game.danda = Make("danda", 61, 20.8f, -18);
        game.danda.AddComponent<Rigidbody>();
        game.top_cam = new GameObject("top_cam");
        game.top_cam.AddComponent<Camera>();
        game.lr = new GameObject("aim line").AddComponent<LineRenderer>();
        // The same six pockets as in Play, with the pool pocket script.
        Pockets<pocketr>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Hidden(string name)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// Every snooker ball sits at the same height; restrict is the component ball.FixedUpdate scans
    /// to see whether all balls have stopped.
    /// </summary>
    static GameObject Ball(string name, float x, float z)
    {
        var o = Make(name, x, -1.535591f, z);
        o.AddComponent<Rigidbody>();
        o.AddComponent<restrict>();
        return o;
    }

    /// <summary>
    /// The new() constraint is needed because Add demands it.
    /// </summary>
    static void Pockets<T>() where T : Component, new()
    {
        for (int i = 1; i <= 6; i++)
        {
            var o = new GameObject("pocket" + i);
            o.AddComponent<AudioSource>();
            Add<T>(o);
        }
    }

    /// <summary>Adds the script with a blank placeholder in each art, clip and material field.</summary>
    static T Add<T>(GameObject o) where T : Component, new()
    {
        T script = o.AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            string n = f.Name;
            // A Texture array the script already holds is filled element by element, each named
            // after the field and its index, so element 2 of a field icons is icons[2]; a null
            // array is left null.
            if (f.GetValue(script) is Texture[] art)
                for (int i = 0; i < art.Length; i++)
                    art[i] = new Texture { name = n == "flags" ? flagOrder[i] : n + "[" + i + "]" };
            // A single field of one of these four types gets a blank named after the field; any
            // other type gives null and is skipped.
            object blank = f.FieldType == typeof(GUIStyle) ? new GUIStyle { name = n }
                : f.FieldType == typeof(Texture) ? new Texture { name = n }
                : f.FieldType == typeof(AudioClip) ? new AudioClip { name = n }
                : f.FieldType == typeof(PhysicMaterial) ? new PhysicMaterial { name = n } : null;
            // The null check keeps any value the script already set for itself.
            if (blank != null && f.GetValue(script) == null) f.SetValue(script, blank);
        }
        return script;
    }
}
