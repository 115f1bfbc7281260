// Stand-in for the Unity player's loop and UnityEngine.Time: what the Unity player does each
// frame. A frame is 1/60 s of game time; Time.deltaTime is that times Time.timeScale. Each frame:
// Start for new behaviours, Update, the due delayed calls (Invoke, InvokeRepeating, a delayed Destroy,
// ...), coroutines, the registered tickers (the tweens), LateUpdate, then end-of-frame coroutines
// and queued scene loads. A coroutine resumes at most once a frame (so `yield return null` in one
// started during Update waits for the next frame), except at the end of the frame after
// WaitForEndOfFrame. Exceptions thrown by a script are logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>
        /// A frame always lasts 1/60 s of game time here, unlike Unity, where a frame lasts as long
        /// as it really takes, so the clocks never depend on the host's speed.
        /// </summary>
        internal const float FrameTime = 1f / 60f;

        class Scheduled
        {
            public float due, repeat = -1f;
            public bool unscaled;
            public Action action;
            public MonoBehaviour owner;
            public string name;
        }

        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Scheduled> scheduled = new List<Scheduled>();
        static readonly List<Action> tickers = new List<Action>();
        static readonly List<Action> endOfFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static bool Building;
        internal static bool InFrame;

        /// <summary>Registers an action run once a frame after the coroutines (the tween engine's tick).</summary>
        internal static void AddTicker(Action tick) => tickers.Add(tick);

        internal static void AtEndOfFrame(Action action) => endOfFrame.Add(action);

        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>
        /// This loop never calls FixedUpdate, unlike Unity, which calls it on its fixed physics
        /// step.
        /// </summary>
        public static void Frame()
        {
            InFrame = true;
            Time.Advance();
            foreach (MonoBehaviour mb in live.ToList())
                if (!mb.started && mb.onEnabled && mb)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            foreach (MonoBehaviour mb in live.ToList())
                if (mb.started && mb.onEnabled && mb) Call(mb, "Update", null);
            RunScheduled();
            foreach (Coroutine c in coroutines.ToList()) if (IsDue(c)) Step(c);
            foreach (Action tick in tickers.ToList()) Guard(tick);
            foreach (MonoBehaviour mb in live.ToList())
                if (mb.started && mb.onEnabled && mb) Call(mb, "LateUpdate", null);
            // Nothing is rendered here, so WaitForEndOfFrame resumes straight after LateUpdate,
            // not after Unity's rendering.
            foreach (Coroutine c in coroutines.ToList()) if (c.waitingOn is WaitForEndOfFrame) { c.waitingOn = null; Step(c); }
            InFrame = false;
            List<Action> ends = endOfFrame.ToList();
            endOfFrame.Clear();
            foreach (Action a in ends) Guard(a);
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Awake and OnEnable for each behaviour of an active object tree, parents first.
        internal static void Wake(GameObject root)
        {
            if (!root.activeInHierarchy) return;
            foreach (Transform t in root.transform.Descendants().ToList())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components.ToList()) WakeComponent(c);
        }

        internal static void WakeComponent(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                live.Add(mb);
                Call(mb, "Awake", null);
            }
            if (mb.enabled && !mb.onEnabled && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken) { WakeComponent(mb); return; }
            mb.onEnabled = true;
            Call(mb, "OnEnable", null);
        }

        internal static void Disable(MonoBehaviour mb, bool destroying)
        {
            if (mb.onEnabled)
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable", null);
            }
            // As in Unity, disabling the behaviour alone leaves its coroutines running.
            if (destroying || !mb.gameObject.activeInHierarchy) StopCoroutines(mb, null);
            if (destroying)
            {
                if (mb.awoken) Call(mb, "OnDestroy", null);
                live.Remove(mb);
                scheduled.RemoveAll(s => s.owner == mb);
            }
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (active) { Wake(go); return; }
            foreach (Transform t in go.transform.Descendants().ToList())
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Disable(mb, false);
        }

        /// <summary>Sends a message such as OnApplicationPause to every live behaviour.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour mb in live.ToList()) if (mb) Call(mb, method, args);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        static void Call(MonoBehaviour mb, string name, object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object[] callArgs = m.GetParameters().Length == 0 ? null : args;
                object result = m.Invoke(mb, callArgs);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Stops the owner's coroutine started as (or with) `routine`; all of them when it is null.
        internal static void StopCoroutines(MonoBehaviour owner, object routine)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && (routine == null || c == routine || c.root == routine)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static bool IsDue(Coroutine c)
        {
            if (c.frame == Time.frameCount) return false;
            switch (c.waitingOn)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WaitForEndOfFrame _: return false;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static void Step(Coroutine c)
        {
            c.waitingOn = null;
            c.frame = Time.frameCount;
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); break; }
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                if (y is Coroutine other && other.done) continue;
                c.waitingOn = y;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void Schedule(float delay, bool unscaled, Action action) =>
            scheduled.Add(new Scheduled { due = (unscaled ? Time.unscaledTime : Time.time) + delay, unscaled = unscaled, action = action });

        internal static void Invoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            MethodInfo m = FindMethod(owner.GetType(), name);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called."); return; }
            scheduled.Add(new Scheduled { due = Time.time + time, repeat = repeat, owner = owner, name = name, action = () => Call(owner, name, null) });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name) =>
            scheduled.RemoveAll(s => s.owner == owner && s.name == name);

        internal static bool IsInvoking(MonoBehaviour owner, string name) =>
            scheduled.Any(s => s.owner == owner && s.name == name);

        static void RunScheduled()
        {
            foreach (Scheduled s in scheduled.ToList())
            {
                if ((s.unscaled ? Time.unscaledTime : Time.time) < s.due || !scheduled.Contains(s)) continue;
                if (s.repeat > 0f) s.due += s.repeat; else scheduled.Remove(s);
                Guard(s.action);
            }
        }
    }

    public static class Time
    {
        static float scale = 1f;

        public static float timeScale { get => scale; set => scale = Mathf.Max(0f, value); }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Unlike Unity, where this reads the real clock and moves even within a frame, here it is
        /// the unscaled game clock, stepping 1/60 s per Frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Engine.FrameTime;
            unscaledTime += Engine.FrameTime;
            deltaTime = Engine.FrameTime * scale;
            time += deltaTime;
        }
    }
}
