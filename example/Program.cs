// The start and the host's part: registers the levels, loads the one asked for, then runs the typed
// commands (input and the physics outcomes) a frame at a time and prints what happens and is shown.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Commands come from standard input, and every message goes to standard output.
    /// </summary>
    public static void Main(string[] args) => Run(args, Console.In, Console.Out);

    public static void Run(string[] args, TextReader input, TextWriter output)
    {
        // Output is set before the level loads, so the load line itself reaches the given writer.
        Engine.Output = output.WriteLine;
        Levels.Register();
        // With no arguments the main menu loads.
        string level = args.Length > 0 ? args[0] : "main_menu";
        if (level == "Pool")
        {
            // what the pool's own menu would set
            Controllerr.player1 = true;
            // args[1], when given, sets the mode, 1 being two players; a non-number throws
            // FormatException out of Run, since only Commands catches it.
            if (args.Length > 1) Controllerr.mode = int.Parse(args[1]);
            // Names are set only when both are given, that is with four arguments or more.
            if (args.Length > 3)
            {
                Controllerr.name1 = args[2];
                Controllerr.name2 = args[3];
            }
        }
        // Clearing the touch first means the first frame sees no touch from an earlier run.
        Engine.Release();
        Engine.Load(level);
        // One frame right after loading starts every active script and fills Drawn, so show works
        // before any other command.
        Engine.Frame();
        Commands(input, output);
    }

    /// <summary>Runs each command on the level as it stands.</summary>
    public static void Commands(TextReader input, TextWriter output)
    {
        // Set again so that Commands can also be called on its own after Run.
        Engine.Output = output.WriteLine;
        string line;
        // Reading stops at the end of the input or once Application.Quit has set Quitted.
        while (!Engine.Quitted && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped and not echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            output.WriteLine("> " + line);
            try
            {
                Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), output);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                // ArgumentException carries a readable message, from Find, the Rigidbody check or
                // Enum.Parse of an unknown key; a bad number or a missing word prints the line
                // instead. Any other exception leaves Commands.
                output.WriteLine(e is ArgumentException ? e.Message : "bad command: " + line);
            }
        }
    }

    static void Do(string[] w, TextWriter output)
    {
        // Invariant culture makes 1.5 parse the same on any machine; a missing word throws
        // IndexOutOfRangeException.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        // The range end is exclusive, which lets names contain spaces: for move Main Camera 1 2 3,
        // Words(1, 3) is Main Camera and F(3) to F(5) give the position.
        string Words(int from, int to) => string.Join(" ", w[from..to]);
        switch (w[0])
        {
            case "frames":
                // frames n steps n frames with the touch left as it is.
                for (int i = 0; i < F(1); i++) Engine.Frame();
                break;
            case "tap":
                // A tap spends two frames, the press and then the release, after which the touch
                // is cleared.
                Touch(TouchPhase.Began, F(1), F(2));
                Touch(TouchPhase.Ended, F(1), F(2));
                break;
            case "hold":
                float hx = F(1), hy = F(2), frames = F(3);
                Touch(TouchPhase.Began, hx, hy);
                // hold x y n takes n + 2 frames, the middle n of them Stationary.
                for (int i = 0; i < frames; i++) Touch(TouchPhase.Stationary, hx, hy);
                Touch(TouchPhase.Ended, hx, hy);
                break;
            case "drag":
                float x = F(1), y = F(2), dx = F(3), dy = F(4), steps = F(5);
                Touch(TouchPhase.Began, x, y);
                // The position moves before each Moved frame: drag 100 100 10 0 3 passes 110, 120
                // and 130, and ends at 130, 100.
                for (int i = 0; i < steps; i++) Touch(TouchPhase.Moved, x += dx, y += dy, dx, dy);
                Touch(TouchPhase.Ended, x, y);
                break;
            case "key":
                // The key counts as down for this one frame only.
                Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
                Engine.Frame();
                break;
            case "send":
                // The last word is the message to send and the words before it name the object, as
                // in send AdsManager showAdMobIntertitial.
                Find(Words(1, w.Length - 1)).SendMessage(w[^1]);
                Engine.Frame();
                break;
            case "hit":
                // The first object's name must be a single word; the rest of the line names the
                // other.
                Engine.Collide(Find(w[1]), Find(Words(2, w.Length)));
                Engine.Frame();
                break;
            case "pot":
                // Every pot goes through pocket1.
                Engine.Trigger(Find("pocket1"), Find(Words(1, w.Length)));
                Engine.Frame();
                break;
            case "roll":
                // The last three words are the velocity and the words before them the name.
                var rolled = Find(Words(1, w.Length - 3));
                var rigid = rolled.GetComponent<Rigidbody>();
                if (rigid == null) throw new ArgumentException("no Rigidbody on " + rolled.name);
                rigid.velocity = new Vector3(F(w.Length - 3), F(w.Length - 2), F(w.Length - 1));
                Engine.Frame();
                break;
            case "move":
                Find(Words(1, w.Length - 3)).transform.position = new Vector3(F(w.Length - 3), F(w.Length - 2), F(w.Length - 1));
                Engine.Frame();
                break;
            case "rest":
                // With every body stopped, the next FixedUpdate of ball or ballr can find the shot
                // over.
                foreach (var body in UnityEngine.Object.FindObjectsOfType<Rigidbody>()) body.velocity = body.angularVelocity = Vector3.zero;
                Engine.Frame();
                break;
            case "show":
                // Prints what the last frame's Repaint drew, without stepping a frame.
                foreach (var drawn in Engine.Drawn) output.WriteLine(drawn);
                break;
            case "where":
                var o = Find(Words(1, w.Length));
                var rb = o.GetComponent<Rigidbody>();
                output.WriteLine(o.name + " at " + o.transform.position + " rotation " + o.transform.eulerAngles
                    + (rb != null ? " velocity " + rb.velocity : "") + (o.activeInHierarchy ? " active" : " inactive"));
                break;
            default:
                output.WriteLine("no such command: " + w[0]);
                break;
        }
    }

    /// <summary>
    /// Each call is one frame; after an Ended frame the touch is cleared, so the next frame sees
    /// none.
    /// </summary>
    static void Touch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
    {
        Engine.SetTouch(phase, x, y, dx, dy);
        Engine.Frame();
        if (phase == TouchPhase.Ended) Engine.Release();
    }

    /// <summary>
    /// Engine.Named finds level objects whether active or not, but no prefab; a miss throws
    /// ArgumentException, which Commands prints.
    /// </summary>
    static GameObject Find(string name) => Engine.Named(name) ?? throw new ArgumentException("no object " + name);
}
