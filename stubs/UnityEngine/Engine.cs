// Stand-in for the Unity engine's player loop (UnityEngine): the host's part that Unity does and a test or
// the example calls. Engine.Frame runs one frame the way Unity orders it; Engine.Reset clears the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal object wait;
        internal double resumeAt;
        internal int frame;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static double clock;
        static int frameCount;

        /// <summary>Raised at the start of each frame, before the scripts: the network's part.</summary>
        public static event Action Tick;
        /// <summary>Raised by Reset, so that each stand-in can forget its state.</summary>
        public static event Action Cleared;

        /// <summary>Runs one frame: Start once before a behaviour's first frame, then FixedUpdate, Update,
        /// the waiting coroutines and LateUpdate. deltaTime and waits are scaled by Time.timeScale.</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            clock += Time.deltaTime;
            Tick?.Invoke();
            foreach (var b in Live())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            Phase("FixedUpdate");
            Phase("Update");
            foreach (var c in routines.ToList())
                if (routines.Contains(c) && Ready(c)) Resume(c);
            Phase("LateUpdate");
        }

        public static void Frames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        /// <summary>Clears the scene, the coroutines, the saved prefs and the time scale.</summary>
        public static void Reset()
        {
            scene.Clear();
            routines.Clear();
            clock = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Application.loadedLevel = 0;
            Social.Active = new SocialPlatforms.NoPlatform();
            Cleared?.Invoke();
        }

        /// <summary>Every script whose object is active: the network stand-in sends its callbacks to them.</summary>
        internal static List<MonoBehaviour> Live() =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Phase(string message)
        {
            foreach (var b in Live())
                if (b.started && Runs(b)) Call(b, message);
        }

        /// <summary>Calls a script's method by name, as Unity sends a message; missing arguments are null.
        /// An exception is logged and the frame goes on, as in Unity.</summary>
        internal static object Call(Behaviour target, string methodName, params object[] args)
        {
            var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName);
            if (method == null) return null;
            var values = new object[method.GetParameters().Length];
            Array.Copy(args, values, Math.Min(args.Length, values.Length));
            try { return method.Invoke(target, values); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void Toggle(GameObject gameObject, bool on)
        {
            foreach (var b in gameObject.components.OfType<Behaviour>().ToList())
            {
                if (!on) StopAll(b);
                if (b.enabled) Call(b, on ? "OnEnable" : "OnDisable");
            }
            foreach (var child in gameObject.transform.children.ToList())
                if (child.gameObject.activeSelf) Toggle(child.gameObject, on);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Resume(c);
            return c;
        }

        internal static void StopRoutine(MonoBehaviour owner, string name) =>
            routines.RemoveAll(c => c.owner == owner && c.name == name);

        internal static void StopAll(Component owner) => routines.RemoveAll(c => c.owner == owner);

        static bool Ready(Coroutine c) =>
            c.wait is AsyncOperation op ? op.isDone : c.frame < frameCount && clock + 1e-4 >= c.resumeAt;

        static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { routines.Remove(c); return; }
            c.wait = c.routine.Current;
            c.frame = frameCount;
            c.resumeAt = clock + (c.wait is WaitForSeconds w ? w.seconds : 0);
        }
    }
}
