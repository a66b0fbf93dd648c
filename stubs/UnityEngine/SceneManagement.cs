// Stand-in for the Unity engine: scenes loaded by name through the host, the frame loop and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        internal readonly List<GameObject> roots = new List<GameObject>();
        public string name;
        public bool isLoaded { get { return SceneManager.loaded.Contains(this); } }
    }

    public static class SceneManager
    {
        // Stand-in only: the host builds the content of the scene with this name.
        public static Action<string> sceneBuilder;
        internal static readonly List<Scene> loaded = new List<Scene>();
        internal static Scene building;
        internal static Scene active { get { return loaded.Count > 0 ? loaded[loaded.Count - 1] : null; } }
        private static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        private static string queued;

        public static void LoadScene(string sceneName)
        {
            queued = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { sceneName = sceneName };
            pending.Add(op);
            return op;
        }

        public static bool UnloadScene(string sceneName)
        {
            Scene s = GetSceneByName(sceneName);
            return loaded.Remove(s);
        }

        public static Scene GetSceneByName(string sceneName)
        {
            foreach (Scene s in loaded)
                if (s.name == sceneName)
                    return s;
            // An unknown name gives a fresh, unloaded Scene with that name, whereas Unity returns
            // an invalid Scene.
            return new Scene { name = sceneName };
        }

        // Stand-in only: replaces the loaded scenes with the scene of this name, built by the host.
        public static void Load(string sceneName)
        {
            loaded.Clear();
            pending.Clear();
            Scene s = new Scene { name = sceneName };
            loaded.Add(s);
            building = s;
            try { sceneBuilder(sceneName); }
            finally { building = null; }
            Time.levelLoadTime = Time.time;
        }

        // Stand-in only: runs one frame: Time moves on, Start once then Update for every enabled
        // behaviour on an active object, coroutines resume, then scene loads that came due are done.
        public static void RunFrame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (Scene s in loaded.ToArray())
                foreach (GameObject root in s.roots.ToArray())
                    Collect(root, live);
            foreach (MonoBehaviour b in live)
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in live)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            foreach (MonoBehaviour b in live)
                foreach (IEnumerator routine in b.coroutines.ToArray())
                    if (!routine.MoveNext())
                        b.coroutines.Remove(routine);
            foreach (AsyncOperation op in pending.ToArray())
            {
                // Progress rises by 0.9 × 0.02 = 0.018 a frame, so any scene takes about 50 frames
                // (roughly one second of game time) to reach 0.9. In Unity this depends on the
                // actual load.
                op.progress = Math.Min(0.9f, op.progress + 0.9f * Time.deltaTime);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    op.progress = 1f;
                    op.isDone = true;
                    queued = op.sceneName;
                }
            }
            if (queued != null)
            {
                string next = queued;
                queued = null;
                Load(next);
            }
        }

        private static void Collect(GameObject go, List<MonoBehaviour> into)
        {
            if (!go.activeSelf)
                return;
            foreach (Component c in go.components)
                if (c is MonoBehaviour b)
                    into.Add(b);
            foreach (Transform child in go.transform.children.ToArray())
                Collect(child.gameObject, into);
        }

        private static void Call(MonoBehaviour b, string method)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    // A Start or Update that returns IEnumerator is called but its result is
                    // dropped, so unlike in Unity it never runs as a coroutine.
                    try { m.Invoke(b, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    return;
                }
            }
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string sceneName;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        internal static float levelLoadTime;
        /// <summary>
        /// Fixed here; in Unity it is the measured time of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
    }
}
