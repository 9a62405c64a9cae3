// Stands in for the Unity engine (UnityEngine): the player loop, and the few calls its host makes:
// register and load a level, step a frame, set the touch and keys, read back what was drawn and said.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time of one frame, and of one physics step.</summary>
        public const float Step = 0.02f;
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public float due;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> dying = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string loading;
        internal static bool quit;
        internal static float clock;
        internal static int frame;

        /// <summary>Level loads, sounds, log lines and quit, as they happen.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>What the last frame's Repaint drew: buttons, labels and textures with their rects.</summary>
        public static List<string> Drawn = new List<string>();
        public static bool Quitted => quit;

        public static void Register(string level, Action build) => levels[level] = build;

        public static void Load(string level)
        {
            foreach (var o in objects.ToArray()) Remove(o);
            routines.Clear();
            started.Clear();
            loading = null;
            quit = false;
            if (!levels.TryGetValue(level, out var build))
            {
                Output("no level " + level);
                return;
            }
            Application.loadedLevelName = level;
            Output("load " + level);
            build();
        }

        /// <summary>A level object kept out of the level, as a prefab is.</summary>
        public static GameObject Prefab(GameObject o)
        {
            objects.Remove(o);
            return o;
        }

        /// <summary>Any object of the level by name, active or not.</summary>
        public static GameObject Named(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>The touch for the next frame, at x, y from the screen's top left, moved by dx, dy.</summary>
        public static void SetTouch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0) =>
            Input.now = new[] { new Touch { phase = phase, position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy) } };

        public static void Release() => Input.now = new Touch[0];
        public static void PressKey(KeyCode key) => Input.key = key;

        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter", new Collision { gameObject = b });
            Send(b, "OnCollisionEnter", new Collision { gameObject = a });
        }

        public static void Trigger(GameObject trigger, GameObject other) =>
            Send(trigger, "OnTriggerEnter", new Collider { gameObject = other });

        public static void Frame()
        {
            frame++;
            // deltaTime here is always 0.02 s times timeScale, where Unity gives the measured,
            // scaled time since the last frame.
            Time.deltaTime = Step * Time.timeScale;
            clock += Time.deltaTime;
            for (int i = 0; i < objects.Count; i++)
                if (objects[i].activeInHierarchy)
                    foreach (var c in objects[i].components.ToArray())
                        if (started.Add(c)) Call(c, "Start");
            // FixedUpdate runs exactly once a frame and is skipped while timeScale is 0, where
            // Unity runs it zero or more times a frame to keep its fixed timestep.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.ToArray())
                if (r.frame < frame && clock >= r.due && routines.Remove(r) && r.owner)
                {
                    if (r.method != null) Call(r.owner, r.method);
                    else Resume(r);
                }
            Each("LateUpdate");
            Gui(EventType.Layout);
            if (Input.now.Length > 0 && Input.now[0].phase == TouchPhase.Began) Gui(EventType.MouseDown);
            if (Input.now.Length > 0 && Input.now[0].phase == TouchPhase.Ended) Gui(EventType.MouseUp);
            Drawn.Clear();
            Gui(EventType.Repaint);
            Input.key = KeyCode.None;
            foreach (var o in dying.ToArray()) Remove(o);
            dying.Clear();
            if (loading != null) Load(loading);
        }

        static void Gui(EventType type)
        {
            Event.current = new Event { type = type };
            GUI.used = false;
            Each("OnGUI");
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is not GameObject g) return;
            foreach (var part in g.components) part.destroyed = true;
            objects.Remove(g);
            g.transform.parent = null;
            foreach (var child in objects.Where(k => ReferenceEquals(k.transform.parent, g.transform)).ToArray()) Remove(child);
        }

        internal static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) return;
            r.due = clock + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        static void Each(string method)
        {
            foreach (var o in objects.ToArray())
                foreach (var c in o.components.ToArray())
                    if (o.activeInHierarchy && started.Contains(c) && !c.destroyed) Call(c, method);
        }

        /// <summary>Calls the method on each component of the object that has it; false when none has.</summary>
        internal static bool Send(GameObject o, string method, params object[] args)
        {
            bool any = false;
            foreach (var c in o.components.ToArray()) any |= Call(c, method, args);
            return any;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static bool Call(Component c, string method, params object[] args)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethods(Any).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            try
            {
                var result = m.Invoke(c, args);
                if (result is IEnumerator steps) Resume(new Routine { owner = (MonoBehaviour)c, steps = steps });
            }
            catch (TargetInvocationException e)
            {
                Output("exception " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + method);
            }
            return true;
        }
    }
}
