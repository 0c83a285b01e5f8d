// Stands in for the Unity player loop: the host steps it one frame at a time. Awake when a component
// is added, Start once before its first Update, then Update, the coroutines and OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly HashSet<string> clicks = new HashSet<string>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// True while a coroutine is left waiting or an object is waiting to be destroyed.
        /// </summary>
        public static bool Busy
        {
            get { return destroys.Count > 0 || routines.Exists(r => r.owner != null && r.owner.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The host clicks a GUI button: the next frame's Button with that label answers true once.
        /// </summary>
        public static void Click(string label) { clicks.Add(label); }

        /// <summary>
        /// Only Start, Update, the coroutines and OnGUI run here, once each per step, while Unity
        /// also calls FixedUpdate and LateUpdate and can call OnGUI several times a frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour script && script.enabled) scripts.Add(script);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started || script == null) continue;
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script != null) Call(script, "Update");
            }
            // A coroutine whose object is inactive is paused and resumes on reactivation, unlike
            // Unity, which stops it when the GameObject is deactivated.
            foreach (Coroutine routine in routines.ToArray())
            {
                if (routine.owner == null) routines.Remove(routine);
                else if (routine.owner.gameObject.activeInHierarchy && routine.Ready()) Advance(routine);
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script != null) Call(script, "OnGUI");
            }
            clicks.Clear();
            foreach (KeyValuePair<Object, float> pair in destroys.ToArray())
            {
                if (pair.Value > Time.time) continue;
                destroys.Remove(pair);
                if (pair.Key != null) pair.Key.Kill();
            }
        }

        /// <summary>
        /// Destroys every object, forgets the registered assets, answers and touches, and restarts the clock.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) go.Kill();
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            clicks.Clear();
            Resources.assets.Clear();
            AndroidJavaObject.answers.Clear();
            Input.touches = new Touch[0];
            Time.time = 0;
        }

        internal static bool TakeClick(string label) { return clicks.Remove(label); }

        internal static void Awake(Component component)
        {
            // A script on an inactive object gets no Awake here when added.
            if (component is MonoBehaviour script && component.gameObject.activeInHierarchy) Call(script, "Awake");
        }

        internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            string key = type.FullName + "." + name + withArgument;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && method.GetParameters().Length <= (withArgument ? 1 : 0))
                    {
                        found = method;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        private static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = FindMethod(script.GetType(), name, false);
            if (method == null) return;
            object result = Invoke(script, method, null);
            if (result is IEnumerator routine) script.StartCoroutine(routine);
        }

        // An exception is logged as Unity logs it and ends only this call.
        internal static object Invoke(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            Advance(coroutine);
            if (!coroutine.done) routines.Add(coroutine);
            return coroutine;
        }

        private static void Advance(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutine.done = true;
                routines.Remove(coroutine);
                return;
            }
            object current = coroutine.routine.Current;
            if (current is IEnumerator nested) current = StartCoroutine(coroutine.owner, nested);
            coroutine.waitingFor = current;
            if (current is WaitForSeconds wait) coroutine.resumeAt = Time.time + wait.seconds;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object waitingFor;
        internal float resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready()
        {
            if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
            if (waitingFor is Coroutine nested) return nested.done || nested.owner == null;
            return true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always done, with progress at 1, unlike Unity, where the operation finishes over later
        /// frames.
        /// </summary>
        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }
}
