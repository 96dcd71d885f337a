// Stand-in for the Unity engine's input, time and randomness: Input, Touch, TouchPhase, KeyCode,
// Time and Random. The host feeds the touches and keys of the player.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly List<KeyCode> keysUp = new List<KeyCode>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        /// <summary>The host's finger touches the screen at a point during the next step.</summary>
        public static void TouchScreen(Vector3 point)
        {
            touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(point.x, point.y) });
        }

        /// <summary>The host's key is released during the next step.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            keysUp.Add(key);
        }

        internal static void EndStep()
        {
            touches.Clear();
            keysUp.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get { return PlayerLoop.StepSeconds * timeScale; } }
        internal static double steps;

        /// <summary>Game time: the host's steps, however fast it runs them.</summary>
        public static float realtimeSinceStartup { get { return (float)(steps * PlayerLoop.StepSeconds); } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
