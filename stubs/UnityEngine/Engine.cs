// Stands in for the Unity engine, which can't be had here: the engine's own frame (Start, Update,
// input, time, Destroy) and the static services that the scripts in src/ call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's player loop, run by the host one frame a call.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static bool mouseDown;

        /// <summary>Empties the scene, for a new one to be laid.</summary>
        public static void Reset()
        {
            scene.Clear();
            destroys.Clear();
            started.Clear();
            Time.frameCount = 0;
            Application.quitRequested = false;
        }

        /// <summary>Runs one frame; mouseDown is the left button going down in it.</summary>
        public static void Frame(bool mouseDown = false)
        {
            Engine.mouseDown = mouseDown;
            Time.frameCount++;

            var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours)
                if (Running(behaviour) && started.Add(behaviour)) Call(behaviour, "Start");
            foreach (var behaviour in behaviours)
                if (Running(behaviour) && started.Contains(behaviour)) Call(behaviour, "Update");

            foreach (var animator in scene.SelectMany(o => o.components.OfType<Animator>()))
                animator.playedTime = animator.gameObject.activeInHierarchy ? animator.playedTime + Time.deltaTime : 0f;

            foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(due);
                scene.Remove(due.obj as GameObject);
            }
            Engine.mouseDown = false;
        }

        static bool Running(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float deltaTime => 1f / 60f;
        public static float time => frameCount * deltaTime;
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Application
    {
        /// <summary>Set once the game has asked to quit, so the host can end.</summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
