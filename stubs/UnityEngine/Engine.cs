// Stand-in for the Unity engine: the frame loop that the host drives, with time, input, logging and quitting.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static bool inFrame;

        // One frame with these keys held: Start, FixedUpdate, physics, Update, coroutines, then a pending scene load.
        public static void Frame(params KeyCode[] keys)
        {
            inFrame = true;
            Time.frameCount++;
            Input.Hold(keys);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.runnable)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            Run("FixedUpdate");
            Physics.Step();
            Run("Update");
            foreach (MonoBehaviour behaviour in Behaviours()) behaviour.ResumeCoroutines();
            inFrame = false;
            SceneManager.LoadPending();
        }

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject only = null)
        {
            return (only == null ? GameObject.all : new List<GameObject> { only }).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Run(string method, GameObject only = null, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Behaviours(only))
            {
                if (behaviour.live) behaviour.Call(method, args);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 in this stub, so every frame lasts 0.02 s; in Unity, deltaTime is measured
        /// each frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frameCount * deltaTime;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { A, D, S, W, LeftShift, Mouse0, Mouse1 }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

        internal static void Hold(KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => held.Any(key => !heldBefore.Contains(key));

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // No time scale here, so real time and game time run together.
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Unity closes the player; this stub only raises quitting, and frames go on until the host
        /// or a test stops them.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
