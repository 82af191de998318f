// Stand-in for the Unity engine: not part of Unity. This frame loop plays the engine's part for
// the example and the tests: it sends the scripts' messages and runs their coroutines and Invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Steps the scene one frame at a time: Start, Update, due coroutines and Invokes, LateUpdate.
    /// A message or coroutine that throws is logged and the loop goes on.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string methodName, float time)> invokes =
            new List<(MonoBehaviour behaviour, string methodName, float time)>();

        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static int frame;

        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            // Only each object's own active flag is checked, so a child of an inactive parent
            // still gets its messages here; Unity treats such a child as inactive in the hierarchy
            // and skips it.
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().ToList();

            foreach (var behaviour in behaviours.Where(b => !b.started && IsRunning(b)))
            {
                behaviour.started = true;
                var routine = Send(behaviour, "Start") as IEnumerator;
                if (routine != null)
                    StartCoroutine(routine);
            }

            foreach (var behaviour in behaviours.Where(IsRunning))
                Send(behaviour, "Update");

            foreach (var coroutine in coroutines.ToArray())
            {
                if (IsDue(coroutine))
                    Resume(coroutine);
            }

            foreach (var call in invokes.ToArray())
            {
                if (call.time > Time.time)
                    continue;
                invokes.Remove(call);
                Send(call.behaviour, call.methodName);
            }

            foreach (var behaviour in behaviours.Where(IsRunning))
                Send(behaviour, "LateUpdate");

            Input.releasedKeys.Clear();
        }

        /// <summary>
        /// Input.GetKeyUp answers true for this key during the next frame.
        /// </summary>
        public static void ReleaseKey(KeyCode key)
        {
            Input.releasedKeys.Add(key);
        }

        /// <summary>
        /// Unloads the scene (OnDisable on what is active) and starts again from an empty one.
        /// </summary>
        public static void Reset()
        {
            // Only OnDisable is sent before the lists are dropped; no OnDestroy follows, unlike a
            // Unity scene unload.
            foreach (var gameObject in objects.ToArray())
                gameObject.SetActive(false);

            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            Input.releasedKeys.Clear();
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Application.loadedLevelName = null;
        }

        internal static void Activate(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour == null)
                return;

            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
                Send(behaviour, "OnEnable");
        }

        internal static void Deactivate(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour != null && behaviour.enabled)
                Send(behaviour, "OnDisable");
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            var coroutine = coroutines.Find(c => c.routine == routine);
            if (coroutine != null)
                End(coroutine);
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf;
        }

        private static bool IsDue(Coroutine coroutine)
        {
            if (frame <= coroutine.frame)
                return false;
            if (coroutine.waitFor is WaitForSeconds)
                return Time.time >= coroutine.resumeTime;
            var other = coroutine.waitFor as Coroutine;
            return other == null || other.done;
        }

        private static void Resume(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    End(coroutine);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                End(coroutine);
                return;
            }

            coroutine.waitFor = coroutine.routine.Current;
            coroutine.frame = frame;
            var wait = coroutine.waitFor as WaitForSeconds;
            if (wait != null)
                coroutine.resumeTime = Time.time + wait.seconds;
        }

        private static void End(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
        }

        private static object Send(MonoBehaviour behaviour, string methodName)
        {
            var method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return null;

            try
            {
                return method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
                return null;
            }
        }
    }
}
