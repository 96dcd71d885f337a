// Stand-in for the Unity engine's player loop: levels built by the builder the host registered,
// Awake, Start, FixedUpdate, Update, OnGUI and due Invokes, one step of 0.02 s at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float StepSeconds = 0.02f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> invoking = new List<MonoBehaviour>();
        static readonly string[] stepMessages = { "Start", "FixedUpdate", "Update", "OnGUI" };
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static bool loading;
        internal static int pendingLevel = -1;
        internal static bool quitRequested;

        /// <summary>Every object of the scene now loaded, active or not, in creation order.</summary>
        public static IList<GameObject> SceneObjects { get { return Objects.AsReadOnly(); } }

        /// <summary>Set by Application.Quit: the host ends the run.</summary>
        public static bool QuitRequested { get { return quitRequested; } }

        /// <summary>The host registers how each level's scene is built.</summary>
        public static void RegisterLevel(int level, Action build)
        {
            levels[level] = build;
        }

        /// <summary>Drops the old scene's objects, builds the level, then wakes its active objects.</summary>
        public static void LoadLevel(int level)
        {
            pendingLevel = -1;
            foreach (GameObject go in Objects.ToArray()) Object.Destroy(go);
            Objects.Clear();
            scripts.Clear();
            invoking.Clear();
            Application.loadedLevel = level;
            loading = true;
            try { levels[level](); }
            finally { loading = false; }
            for (int i = 0; i < Objects.Count; i++)
            {
                if (Objects[i].activeInHierarchy) Wake(Objects[i]);
            }
        }

        internal static void Register(GameObject go)
        {
            Objects.Add(go);
        }

        /// <summary>Only scripts with a step message (Start, FixedUpdate, Update, OnGUI) take part in the steps.</summary>
        internal static void Register(MonoBehaviour script)
        {
            foreach (string message in stepMessages)
            {
                if (Find(script.GetType(), message) != null)
                {
                    scripts.Add(script);
                    return;
                }
            }
        }

        internal static void Wake(GameObject go)
        {
            if (loading) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.awoken) continue;
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf) Wake(child.gameObject);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.awoken && mb.enabled && mb != null && mb.gameObject.activeInHierarchy;
        }

        /// <summary>One step of game time: Start where due, FixedUpdate, Update, OnGUI, due Invokes.</summary>
        public static void Step()
        {
            Time.steps++;
            MonoBehaviour[] now = scripts.ToArray();
            foreach (MonoBehaviour mb in now)
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
            for (int i = 1; i < stepMessages.Length; i++)
            {
                string message = stepMessages[i];
                if (message == "OnGUI") GUI.drawn.Clear();
                foreach (MonoBehaviour mb in now)
                {
                    if (mb.started && Find(mb.GetType(), message) != null && Runs(mb)) Call(mb, message, null);
                }
            }
            foreach (MonoBehaviour mb in invoking.ToArray())
            {
                if (mb.invokes.Count == 0) invoking.Remove(mb);
                if (mb.invokes.Count == 0 || mb == null || !mb.gameObject.activeInHierarchy) continue;
                foreach (KeyValuePair<string, float> due in mb.invokes.ToArray())
                {
                    if (due.Value > Time.realtimeSinceStartup + StepSeconds / 2) continue;
                    mb.invokes.Remove(due);
                    Call(mb, due.Key, null);
                }
            }
            Input.EndStep();
            if (pendingLevel >= 0) LoadLevel(pendingLevel);
        }

        /// <summary>Sends a message to every script of the scene, as the engine does on pause.</summary>
        public static void Broadcast(string methodName, object value)
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.activeInHierarchy) go.SendMessage(methodName, value);
            }
        }

        static MethodInfo Find(Type type, string methodName)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo method;
            if (!byName.TryGetValue(methodName, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == methodName && m.GetParameters().Length <= 1) { method = m; break; }
                    }
                }
                byName[methodName] = method;
            }
            return method;
        }

        /// <summary>Calls a script's method by name; an exception is logged, as the engine logs it, and play goes on.</summary>
        internal static void Call(Component target, string methodName, object value)
        {
            MethodInfo method = Find(target.GetType(), methodName);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
