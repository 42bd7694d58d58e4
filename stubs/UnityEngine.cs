// Stand-in for the Unity engine, which runs only inside Unity: the members that src/ calls, and a
// frame loop (Engine.Frame) that moves bodies, reports contacts, and calls Start and Update by name.
// No physics response and no rendering.
#pragma warning disable CS0660, CS0661
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { A, D, W, S, LeftShift, LeftArrow, RightArrow, UpArrow, DownArrow, RightShift }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new(0, 0);
        public static Vector2 left => new(-1, 0);
        public static Vector2 right => new(1, 0);
        public static Vector2 up => new(0, 1);
        public static Vector2 down => new(0, -1);
        public Vector2 normalized => Vector3.Normalize(this);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);

        // Degrees, counterclockwise positive, -180 to 180.
        public static float SignedAngle(Vector2 from, Vector2 to)
        {
            return (float)(Math.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * 180 / Math.PI);
        }

        public static Vector2 Max(Vector2 a, Vector2 b) => new(Math.Max(a.x, b.x), Math.Max(a.y, b.y));
        public static Vector2 Min(Vector2 a, Vector2 b) => new(Math.Min(a.x, b.x), Math.Min(a.y, b.y));
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

        public static Vector3 Normalize(Vector3 value)
        {
            float magnitude = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z);
            return magnitude > 1E-05f ? value * (1 / magnitude) : default;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }

    // Keeps the Euler angles it was made from.
    public record struct Quaternion(Vector3 eulerAngles)
    {
        public static Quaternion identity => default;
        /// <summary>
        /// Euler keeps the angles exactly as given, so negative or over-360 values come back
        /// unchanged; Unity stores a rotation and returns eulerAngles in the 0 to 360 range.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));
    }

    public static class Input
    {
        internal static HashSet<string> held = new(), heldBefore = new();

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
        /// <summary>
        /// Button names such as "Fire1" are matched straight against the held strings, with no
        /// Input Manager mapping to keys as in Unity.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !heldBefore.Contains(buttonName);
    }

    public static class Time
    {
        internal static int frameCount;
        /// <summary>
        /// Time advances a fixed 1/60 second per frame from the frame counter, not by real elapsed
        /// time as in Unity.
        /// </summary>
        public static float time => frameCount / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                // Components are copied shallowly, so fields that point at the template or its
                // parts keep pointing there; Unity remaps such references to the new copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.Scene.Add(copy);
            return copy;
        }

        // The frame loop removes it at the end of the frame.
        public static void Destroy(GameObject obj) => obj.destroyed = true;

        // As in Unity, a destroyed object equals null once its frame ends.
        public static bool operator ==(Object a, Object b) => Gone(a) && Gone(b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        private static bool Gone(Object obj) => obj is null or GameObject { transform: null };
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new();
        internal bool started, destroyed;

        public GameObject(string name)
        {
            this.name = name;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 lossyScale => localScale;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // The scene, and Unity's player loop, one frame per call.
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new();
        private static HashSet<(GameObject, GameObject)> contacts = new();

        public static void Reset()
        {
            Scene.Clear();
            contacts.Clear();
            Input.held.Clear();
            Time.frameCount = 0;
        }

        public static void Frame(IEnumerable<string> held)
        {
            Input.heldBefore = Input.held;
            Input.held = new HashSet<string>(held);
            List<GameObject> objects = Scene.ToList();
            List<GameObject> bodies = objects.FindAll(o => o.GetComponent<Rigidbody2D>() != null);
            foreach (GameObject body in bodies)
            {
                body.transform.position += (Vector3)(body.GetComponent<Rigidbody2D>().velocity * (1 / 60f));
            }
            HashSet<(GameObject, GameObject)> touching = new();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    GameObject a = bodies[i], b = bodies[j];
                    // Any two objects with a Rigidbody2D whose scale boxes overlap get
                    // OnCollisionEnter2D, with no Collider2D needed and no push apart, unlike
                    // Unity.
                    if (Overlap(a.transform, b.transform) && touching.Add((a, b)) && !contacts.Contains((a, b)))
                    {
                        Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
                        Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
                    }
                }
            }
            contacts = touching;
            foreach (GameObject obj in objects)
            {
                if (!obj.started)
                {
                    obj.started = true;
                    Send(obj, "Start");
                }
                Send(obj, "Update");
            }
            Scene.FindAll(o => o.destroyed).ForEach(o => o.transform = null);
            Scene.RemoveAll(o => o.destroyed);
            Time.frameCount++;
        }

        private static bool Overlap(Transform a, Transform b)
        {
            return Math.Abs(a.position.x - b.position.x) < (a.lossyScale.x + b.lossyScale.x) / 2
                && Math.Abs(a.position.y - b.position.y) < (a.lossyScale.y + b.lossyScale.y) / 2;
        }

        private static void Send(GameObject obj, string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>())
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
        }
    }
}
