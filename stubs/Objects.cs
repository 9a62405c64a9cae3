// Stands in for the Unity engine (UnityEngine): objects, components and the assets that the game's
// scripts hold. No rendering and no physics simulation: motion, collisions and pots come from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>The object leaves at the frame's end.</summary>
        public static void Destroy(Object o) => Engine.dying.Add(o);

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

        /// <summary>Copies the object and its components into the level as NAME(Clone): fields are copied,
        /// and those that held the original or its components hold the copy's.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject original works here: for a component, from is null and the next
            // line throws. Unity instead clones the component's whole object and returns the
            // copy's matching component. The original's child transforms are not copied either,
            // while Unity copies the full hierarchy.
            var from = original as GameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag, self = from.self };
            copy.transform.position = from.transform.position;
            copy.transform.eulerAngles = from.transform.eulerAngles;
            var mine = new Dictionary<object, object> { [from] = copy, [from.transform] = copy.transform };
            foreach (var c in from.components.Where(c => c is not Transform))
            {
                var k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
                mine[c] = k;
            }
            foreach (var k in copy.components)
                for (var type = k.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(Engine.Any | System.Reflection.BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is object v && mine.TryGetValue(v, out var n)) f.SetValue(k, n);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool self = true;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;

        /// <summary>
        /// Only activation sends anything here. Deactivating sends no OnDisable, which Unity does
        /// send.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = self;
            self = value;
            if (value && !was) Engine.Send(this, "OnEnable");
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Nothing is sent from here. Unity calls Awake on a component added to an active object
        /// before AddComponent returns.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName)
        {
            if (!Engine.Send(this, methodName)) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 euler;
        Transform up;
        readonly List<Transform> children = new List<Transform>();

        /// <summary>Degrees, each kept within 0..360.</summary>
        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        static float Wrap(float a) => (a % 360 + 360) % 360;

        public Vector3 forward => TransformDirection(Vector3.forward);
        public Vector3 TransformDirection(Vector3 direction) => Quaternion.Euler(euler) * direction;

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Quaternion.Euler(axis * angle) * (position - point);
            eulerAngles = euler + axis * angle;
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-MathF.Atan2(d.y, flat), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
            return new Coroutine();
        }

        public void Invoke(string methodName, float time) =>
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Engine.clock + time, frame = Engine.frame });
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;

        /// <summary>Adds what one 0.02 s physics step of the force gives a mass of 1.</summary>
        public void AddForce(float x, float y, float z) => velocity = velocity + new Vector3(x, y, z) * Engine.Step;
    }

    public class Camera : Component
    {
        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public void Play() => Engine.Output("sound " + clip?.name + (loop ? " (looping)" : ""));
        public void PlayOneShot(AudioClip clip) => Engine.Output("sound " + clip?.name);
    }

    public class Texture : Object
    {
        public int width = 256, height = 256;
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;
    }

    /// <summary>Nothing is rendered.</summary>
    public class LineRenderer : Component
    {
        public void SetVertexCount(int count) { }
        public void SetPosition(int index, Vector3 position) { }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>There is no scene geometry to hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
