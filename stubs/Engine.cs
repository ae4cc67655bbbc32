// Stand-in for the Unity engine: its own part, the scenes in build order and the frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Static, as Unity is: one game runs at a time.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static (string name, Action build)[] scenes;
        internal static int activeScene, pendingScene = -1;
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// The active scene's objects in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// Registers the scenes in build order, each a method that makes its objects, and loads the first.
        /// </summary>
        public static void Boot(params (string name, Action build)[] buildOrder)
        {
            scenes = buildOrder;
            held.Clear();
            Time.time = 0;
            Application.quitting = false;
            pendingScene = 0;
            LoadPendingScene();
        }

        /// <summary>
        /// One frame with these keys held: Start before a script's first Update, Update on each enabled
        /// script of an active object, then coroutines, animators and a scene load.
        /// </summary>
        public static void Step(params KeyCode[] keys)
        {
            Time.time += Time.deltaTime;
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.enabled)
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start", null);
                    }
                    Call(behaviour, "Update", null);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && Time.time >= coroutine.resumeAt)
                {
                    Resume(coroutine);
                }
            }
            foreach (Animator animator in Live<Animator>())
            {
                animator.Advance(Time.deltaTime);
            }
            if (pendingScene >= 0)
            {
                LoadPendingScene();
            }
        }

        /// <summary>
        /// Sets a field by name, public or private, as a scene file does.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        internal static void Call(object target, string method, object value)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        internal static void Remove(GameObject gameObject)
        {
            foreach (GameObject o in objects)
            {
                for (Transform t = o.transform; t != null; t = t.parent)
                {
                    o.destroyed |= t.gameObject == gameObject;
                }
            }
            objects.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
        }

        private static void Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.resumeAt = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                coroutines.Remove(coroutine);
            }
        }

        private static void LoadPendingScene()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            coroutines.Clear();
            activeScene = pendingScene;
            pendingScene = -1;
            scenes[activeScene].build();
        }

        private static IEnumerable<T> Live<T>()
        {
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component component in o.components.ToArray())
                {
                    if (component is T found && o.activeInHierarchy)
                    {
                        yield return found;
                    }
                }
            }
        }
    }
}
