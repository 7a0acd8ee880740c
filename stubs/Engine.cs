// Stand-in host loop, the stand-in engine's own and not part of Unity's API: example/ and tests/ call it
// to run frames (Awake, Start, Update, LateUpdate, OnGUI, Invoke, coroutines) and to start a new run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double now;
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        sealed class Timer { public UnityEngine.Object owner; public double due; public float repeat; public Action run; }

        sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }

        /// <summary>Clears the scene, Time and PlayerPrefs for a new run.</summary>
        public static void Reset()
        {
            objects.Clear();
            timers.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            Application.loadedLevelName = null;
            RenderSettings.skybox = null;
            now = 0;
            frame = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
        }

        /// <summary>Runs one frame of the given seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            frame++;
            foreach (var behaviour in Behaviours().Where(b => !b.awoken))
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null);
                }
            foreach (var behaviour in Behaviours().Where(b => b.awoken && !b.started))
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            // Only Update, LateUpdate and OnGUI run each frame here; Unity also calls FixedUpdate
            // and OnEnable, which this loop never calls.
            Each("Update");
            RunTimers();
            Each("LateUpdate");
            // OnGUI runs once a frame here, while Unity calls it once for each GUI event, at least
            // the layout and the repaint passes.
            Each("OnGUI");
        }

        /// <summary>Runs frames of step seconds until the given seconds have passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Ceiling(seconds / step - 1e-4); i > 0; i--)
                Frame(step);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (var behaviour in Behaviours())
                if (behaviour && behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    Call(behaviour, method, null);
        }

        /// <summary>Calls the named method, public or private, with the value where it takes one; false when there is none.</summary>
        internal static bool Call(MonoBehaviour target, string name, object value)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            if (method == null)
                return false;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        internal static void Later(UnityEngine.Object owner, float delay, float repeat, Action run) =>
            timers.Add(new Timer { owner = owner, due = now + delay, repeat = repeat, run = run });

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            // Anything other than WaitForSeconds waits one frame; Unity instead runs a yielded
            // IEnumerator or Coroutine to its end before resuming.
            routine.until = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        static void RunTimers()
        {
            for (var timer = NextDue(); timer != null; timer = NextDue())
            {
                if (timer.repeat > 0)
                    timer.due += timer.repeat;
                else
                    timers.Remove(timer);
                if (timer.owner)
                    timer.run();
                else
                    timers.Remove(timer);
            }
            foreach (var routine in routines.ToList())
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < frame && routine.until <= now)
                    Step(routine);
        }

        static Timer NextDue() => timers.Where(t => t.due <= now).OrderBy(t => t.due).FirstOrDefault();
    }
}
