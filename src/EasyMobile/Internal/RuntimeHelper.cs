/*
 * Keeps one hidden MonoBehaviour that survives scene loads, so static code can run coroutines,
 * pass actions from any thread to the Unity main thread, and react to focus and pause changes.
 * Callers on any thread add actions to a static locked list. Each frame, the component's Update
 * moves that list into its own buffer and runs the actions there. Focus and pause callbacks live
 * in static lists that the matching Unity messages walk through. Init or InitIfNeeded has to run
 * first, because RunCoroutine and the draining of queued actions both need a live instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile.Internal
{
    /// <summary>
    /// An empty menu path keeps this component out of Unity's Add Component menu.
    /// </summary>
    [AddComponentMenu("")]
    internal class RuntimeHelper : MonoBehaviour
    {
        //--------------------------------------------------------------------------------------
        // API
        static RuntimeHelper mInstance;

        public static RuntimeHelper Instance { get { return mInstance; } }

        public static void Init()
        {
            // Repeated calls return early, so while an instance is held no second helper object is
            // created.
            if (mInstance != null)
            {
                return;
            }

            var go = new GameObject("RuntimeHelper");
            // AddComponent runs Awake at once, which creates the local buffer and marks the object
            // to survive scene loads.
            mInstance = go.AddComponent<RuntimeHelper>();
        }

        public static void InitIfNeeded()
        {
            if (!IsInitialized())
            {
                Init();
            }
        }

        public static bool IsInitialized()
        {
            // Dummy mode counts as initialized, so InitIfNeeded creates no object then.
            return mInstance != null || mIsDummy;
        }

        //--------------------------------------------------------------------------------------
        // Derived methods
        public static DateTime GetAppInstallationTime()
        {
            return RuntimeManager.GetAppInstallationTimestamp();
        }

        public static Coroutine RunCoroutine(System.Collections.IEnumerator routine)
        {
            // Reads Instance directly, so Init must have created the helper beforehand.
            return Instance.StartCoroutine(routine);
        }

        public static void EndCoroutine(System.Collections.IEnumerator routine)
        {
            // Does nothing when no instance exists (also in dummy mode).
            if (mInstance != null)
            {
                Instance.StopCoroutine(routine);
            }
        }

        public static Action ToMainThread(Action act)
        {
            // The wrapper may be called from any thread, and each call only queues act, which then
            // runs during a later Update.
            return () => RunOnMainThread(act);
        }

        public static Action<T> ToMainThread<T>(Action<T> act)
        {
            // The argument is captured in the closure when the wrapper is called, so act later
            // receives that value.
            return arg => RunOnMainThread(() => act(arg));
        }

        public static Action<T1, T2> ToMainThread<T1, T2>(Action<T1, T2> act)
        {
            return (arg1, arg2) => RunOnMainThread(() => act(arg1, arg2));
        }

        public static Action<T1, T2, T3> ToMainThread<T1, T2, T3>(Action<T1, T2, T3> act)
        {
            return (arg1, arg2, arg3) => RunOnMainThread(() => act(arg1, arg2, arg3));
        }

        //--------------------------------------------------------------------------------------
        // Implementation
        static List<Action> mToMainThreadQueue;
        List<Action> localToMainThreadQueue;
        /// <summary>
        /// Lets Update skip the lock on frames with nothing queued; RunOnMainThread sets it to
        /// false under the lock, and Update sets it back to true under the same lock.
        /// </summary>
        static bool mIsToMainThreadQueueEmpty;
        static List<Action<bool>> mPauseCallbackQueue;
        static List<Action<bool>> mFocusCallbackQueue;
        static bool mIsDummy;

        /// <summary>
        /// Queues the action; the helper's next Update runs it.
        /// </summary>
        public static void RunOnMainThread(Action action)
        {
            if (mToMainThreadQueue == null)
            {
                mToMainThreadQueue = new List<Action>();
            }

            lock (mToMainThreadQueue)
            {
                mToMainThreadQueue.Add(action);
                mIsToMainThreadQueueEmpty = false;
            }
        }

        public static void AddFocusCallback(Action<bool> callback)
        {
            if (callback == null)
            {
                return;
            }

            if (mFocusCallbackQueue == null)
            {
                mFocusCallbackQueue = new List<Action<bool>>();
            }

            // Duplicate registrations are ignored, so a callback runs once per event however often
            // it is added.
            if (mFocusCallbackQueue.Contains(callback))
            {
                return;
            }

            mFocusCallbackQueue.Add(callback);
        }

        public static bool RemoveFocusCallback(Action<bool> callback)
        {
            if (mFocusCallbackQueue != null)
            {
                // Returns false when the callback was never added.
                return mFocusCallbackQueue.Remove(callback);
            }
            return false;
        }

        public static void AddPauseCallback(Action<bool> callback)
        {
            if (callback == null)
            {
                return;
            }

            if (mPauseCallbackQueue == null)
            {
                mPauseCallbackQueue = new List<Action<bool>>();
            }

            if (mPauseCallbackQueue.Contains(callback))
            {
                return;
            }

            mPauseCallbackQueue.Add(callback);
        }

        public static bool RemovePauseCallback(Action<bool> callback)
        {
            if (mPauseCallbackQueue != null)
            {
                return mPauseCallbackQueue.Remove(callback);
            }
            return false;
        }

        public static TKey GetKeyForValue<TKey, TVal>(IDictionary<TKey, TVal> dict, TVal val)
        {
            foreach (var pair in dict)
            {
                // object.Equals copes with null on either side; the first matching pair in
                // enumeration order wins, and default(TKey) is returned when nothing matches, e.g.
                // null for string keys.
                if (object.Equals(pair.Value, val))
                    return pair.Key;
            }
            return default(TKey);
        }

        static void DestroyProxy()
        {
            // Only the static reference is cleared; the GameObject itself is not destroyed.
            mInstance = null;
        }

        void Awake()
        {
            localToMainThreadQueue = new List<Action>();
            DontDestroyOnLoad(gameObject);
        }

        void OnDisable()
        {
            // Only the helper held in mInstance clears the reference, so disabling any other copy
            // leaves the live one registered.
            if (mInstance == this)
            {
                DestroyProxy();
            }
        }

        void Update()
        {
            // In dummy mode queued actions are never drained.
            if (mIsDummy || mToMainThreadQueue == null || mIsToMainThreadQueueEmpty)
            {
                return;
            }

            // The queue is copied out first, so an action may queue another for the next frame.
            lock (mToMainThreadQueue)
            {
                localToMainThreadQueue.AddRange(mToMainThreadQueue);
                mToMainThreadQueue.Clear();
                mIsToMainThreadQueueEmpty = true;
            }

            // Actions run outside the lock, so slow actions don't block threads that are queuing
            // new ones.
            for (int i = 0; i < localToMainThreadQueue.Count; i++)
            {
                localToMainThreadQueue[i].Invoke();
            }
            localToMainThreadQueue.Clear();
        }

        void OnApplicationFocus(bool focused)
        {
            if (mFocusCallbackQueue != null)
            {
                for (int i = 0; i < mFocusCallbackQueue.Count; i++)
                {
                    // Null entries are removed from the list instead of being invoked.
                    if (mFocusCallbackQueue[i] != null)
                        mFocusCallbackQueue[i].Invoke(focused);
                    else
                        mFocusCallbackQueue.RemoveAt(i);
                }
            }
        }

        void OnApplicationPause(bool paused)
        {
            if (mPauseCallbackQueue != null)
            {
                // Unity passes true when the app is paused and false when it resumes; each
                // registered callback receives that value.
                for (int i = 0; i < mPauseCallbackQueue.Count; i++)
                {
                    if (mPauseCallbackQueue[i] != null)
                        mPauseCallbackQueue[i].Invoke(paused);
                    else
                        mPauseCallbackQueue.RemoveAt(i);
                }
            }
        }
    }
}
