// Stand-in for the Unity engine's player loop and scene loading (the engine is not to be had
// here): the host lists its scenes and runs frames; Time and Application are the scripts' view of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Pending> pending = new List<Pending>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int levelToLoad = -1;

        public static int loadedLevel = -1;
        public static int loads;
        public static bool quit;

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return sceneObjects; }
        }

        public static void AddScene(int buildIndex, string name, Action build)
        {
            sceneNames[buildIndex] = name;
            sceneBuilders[buildIndex] = build;
        }

        internal static void RequestLoad(int buildIndex)
        {
            levelToLoad = buildIndex;
        }

        internal static int IndexOf(string name)
        {
            return sceneNames.First(s => s.Value == name).Key;
        }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float due)
        {
            pending.Add(new Pending { owner = owner, method = method, routine = routine, due = due });
        }

        // Runs a coroutine up to its next yield and schedules the rest after the wait it yields.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Report(owner, e);
                return;
            }
            // Only WaitForSeconds adds a delay here; any other yielded value, a Coroutine
            // included, counts as no wait, whereas Unity waits for a yielded Coroutine to finish.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            Schedule(owner, null, routine, Time.time + (wait == null ? 0 : wait.seconds));
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour mb, string method)
        {
            if (!methods.TryGetValue((mb.GetType(), method), out MethodInfo m))
            {
                m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(mb.GetType(), method)] = m;
            }
            // A missing method is skipped silently; Unity does the same for Start and Update, but
            // its Invoke logs an error for a name it can't find.
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Report(mb, e.InnerException);
            }
        }

        static void Report(MonoBehaviour mb, Exception e)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + ")");
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (Runs(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (Runs(mb) && mb.started)
                {
                    Call(mb, "Update");
                }
            }
            // A coroutine started in this frame's Start or Update that yields null resumes here in
            // the same frame, where Unity resumes it in the next frame.
            foreach (Pending p in pending.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
            {
                pending.Remove(p);
                if (p.owner.destroyed)
                {
                    continue;
                }
                if (p.routine != null)
                {
                    Step(p.owner, p.routine);
                }
                else
                {
                    Call(p.owner, p.method);
                }
            }
            foreach (GameObject go in sceneObjects.ToArray())
            {
                NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
                if (agent != null && agent.enabled && go.activeInHierarchy)
                {
                    agent.Move(Time.deltaTime);
                }
            }
            if (levelToLoad >= 0)
            {
                int index = levelToLoad;
                levelToLoad = -1;
                Unload();
                loadedLevel = index;
                loads++;
                sceneBuilders[index]();
            }
        }

        // Destroys the loaded scene's objects, with their pending Invokes and coroutines.
        static void Unload()
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                go.DestroyTree();
            }
            behaviours.Clear();
            pending.Clear();
        }

        // Puts the engine back as it is when the program starts, with no scene loaded.
        public static void Reset()
        {
            Unload();
            levelToLoad = -1;
            loadedLevel = -1;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
        }
    }

    public static class Time
    {
        /// <summary>
        /// These are writable fields in this stub, whereas Unity's Time.time and Time.deltaTime are
        /// read-only.
        /// </summary>
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Host.RequestLoad(index);
        }

        public static void LoadLevel(string name)
        {
            Host.RequestLoad(Host.IndexOf(name));
        }

        public static void Quit()
        {
            Host.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address, whereas Unity's OpenURL hands it to the system's browser.
            Debug.Log("OpenURL " + url);
        }
    }
}
