// Stand-in for the Unity engine: only the UnityEngine members that src/ and play/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field that the scene sets by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a game object with its children and stops their coroutines.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects are removed, and at once. A component passed here is ignored,
            // unlike Unity, which destroys it; and Unity waits until the end of the current update
            // before destroying anything.
            if (obj is GameObject gameObject)
            {
                Engine.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        /// <summary>
        /// False while this object or any of its parents is inactive.
        /// </summary>
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name, public or private, on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method missing on every script is skipped silently, unlike Unity's default
            // SendMessage, which logs an error when nothing receives it.
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Engine.Call(component, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that no active object carries gives null here, and an undefined tag does too,
            // unlike Unity, which throws for an undefined tag.
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Position without rotation or scale: a child's position is its parent's plus its own.
    /// </summary>
    public class Transform : Component
    {
        /// <summary>
        /// Setting parent keeps localPosition, so the world position moves. Unity's parent setter
        /// keeps the world position instead.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Holds bool parameters and the playing state. A state given a length and an event function
    /// sends that function to its own object when it reaches its end.
    /// </summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, (float length, string function)> events = new Dictionary<string, (float, string)>();
        private float stateTime;

        public string state { get; private set; }

        public void AddEvent(string stateName, float length, string function)
        {
            events[stateName] = (length, function);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        /// <summary>
        /// Playing the state that is already playing lets it go on.
        /// </summary>
        public void Play(string stateName)
        {
            if (stateName != state)
            {
                state = stateName;
                stateTime = 0;
            }
        }

        internal void Advance(float deltaTime)
        {
            float before = stateTime;
            stateTime += deltaTime;
            if (events.TryGetValue(state ?? "", out var clip) && before < clip.length && stateTime >= clip.length)
            {
                gameObject.SendMessage(clip.function);
            }
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class Texture : Object
    {
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// As in Unity, vectors closer than 1e-5 are equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    public enum KeyCode
    {
        A, C, D, E, H, S, W, Space, Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key) && !Engine.heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !Engine.held.Contains(key) && Engine.heldBefore.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed frame of 1/64 s, which adds up exactly in a float.
        /// </summary>
        public const float deltaTime = 1f / 64;

        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Unity's Application.quitting is an event raised on exit; here it is a flag that Quit
        /// sets and Program's loop reads.
        /// </summary>
        public static bool quitting { get; internal set; }

        public static void Quit()
        {
            // Only the flag is set, so frames and commands still run afterward, whereas Unity's
            // Quit shuts the player down.
            quitting = true;
        }
    }
}
