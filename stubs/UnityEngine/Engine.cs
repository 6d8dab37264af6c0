// Stand-in for the Unity player loop and scene loading. It is not Unity: the example host registers a
// builder for each scene and runs frames; one frame is one step of 0.02 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool Loading;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double time)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        internal static int frameCount;

        public static string SceneName { get; private set; }
        public static bool HasQuit { get; internal set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Plays the given number of frames, stopping early when the game quits.</summary>
        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames && !HasQuit; i++) Frame();
        }

        public static void RunSeconds(float seconds) { RunFrames((int)Math.Round(seconds / Step)); }

        /// <summary>Destroys every object and resets time and input, so that a test starts clean.</summary>
        public static void Reset()
        {
            foreach (GameObject o in Objects) MarkDestroyed(o);
            Objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingScene = null;
            SceneName = null;
            HasQuit = false;
            frameCount = 0;
            Time.Reset();
            Input.Reset();
            Physics2D.Reset();
        }

        internal static void LoadScene(string name)
        {
            // Here an unregistered name throws at the call, whereas Unity logs an error for a
            // scene it cannot load and carries on.
            if (!scenes.ContainsKey(name)) throw new ArgumentException("No scene registered as " + name);
            pendingScene = name;
        }

        static void Frame()
        {
            frameCount++;
            Time.Advance();
            RunStarts();
            // FixedUpdate and the physics step run exactly once per frame while timeScale is above
            // zero, whereas Unity runs them as often as scaled time calls for, which can be zero
            // or several times in one frame.
            if (Time.timeScale > 0f)
            {
                Broadcast("FixedUpdate");
                Physics2D.Simulate();
            }
            RunStarts();
            Broadcast("Update");
            foreach (Animator a in Live<Animator>()) a.Tick();
            foreach (Coroutine c in coroutines.ToList())
                if (!c.owner) c.done = true;
                else if (!c.done && c.resumeFrame <= frameCount && Time.timeD >= c.resumeTime - 1e-6) c.Resume();
            coroutines.RemoveAll(c => c.done);
            foreach (var call in invokes.Where(i => i.time <= Time.timeD + 1e-6).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            Broadcast("LateUpdate");
            Input.EndFrame();
            foreach (var d in destroys.Where(d => d.time <= Time.timeD + 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null) BuildScene();
        }

        static void BuildScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject o in Objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(o);
            SceneName = name;
            int first = Objects.Count;
            Loading = true;
            try { scenes[name](); }
            finally { Loading = false; }
            foreach (GameObject o in Objects.Skip(first).Where(o => o.activeInHierarchy).ToList())
                foreach (Component c in o.components.ToList()) Activate(o, c);
            RunStarts();
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    foreach (GameObject o in go.Descendants(false).Where(o => o.activeInHierarchy).ToList()) Deactivate(o);
                go.transform.SetParent(null, false);
                foreach (GameObject o in go.Descendants(false).ToList())
                {
                    MarkDestroyed(o);
                    Objects.Remove(o);
                }
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
        }

        internal static void ScheduleDestroy(Object obj, double time) { destroys.Add((obj, time)); }

        internal static IEnumerable<T> Live<T>()
        {
            return Objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToList()).OfType<T>();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList())
                if (b.enabled && b.awoken && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList())
                if (b.enabled && b.started && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, message);
        }

        internal static void Activate(GameObject go, Component c)
        {
            go.awake = true;
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && go.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour b && b.enabled && b.awoken) Send(b, "OnDisable");
                if (c is Animator a) a.Restart();
            }
            foreach (Coroutine c in coroutines) if (c.owner.gameObject == go) c.done = true;
        }

        /// <summary>Calls the named message on a component if its class has it, public or not, as Unity does.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Component); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour b) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        /// <summary>Sends a message to every component of an object, as an animation event does.</summary>
        internal static void SendToAll(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToList()) Send(c, message, args);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.Resume();
            return c;
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines) if (c.routine == routine) c.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) { invokes.Add((owner, method, Time.timeD + time)); }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Resume()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            if (!more) { done = true; return; }
            resumeFrame = Engine.frameCount + 1;
            // Any yielded value other than WaitForSeconds, including a yielded Coroutine, resumes
            // on the next frame, whereas Unity waits for a yielded Coroutine to finish.
            resumeTime = routine.Current is WaitForSeconds w ? Time.timeD + w.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            /// <summary>Loads the scene at the end of the frame: every object not kept goes, and the registered builder runs.</summary>
            public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        }
    }
}
