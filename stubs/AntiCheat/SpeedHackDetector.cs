// Stand-in for Anti-Cheat Toolkit's speed-hack detector: it compares two real clocks, the system
// time and the monotonic stopwatch; the host's fast-forwarded game time is no speed hack.
using System;
using System.Diagnostics;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public class SpeedHackDetector : MonoBehaviour
    {
        Action onDetection;
        float interval;
        int maxFalsePositives;
        int falsePositives;
        readonly Stopwatch watch = Stopwatch.StartNew();
        DateTime lastClock = DateTime.UtcNow;
        double lastWatch;

        /// <summary>Checks every interval of real time; past maxFalsePositives mismatches in a row the callback runs.</summary>
        public static void StartDetection(Action callback, float interval, int maxFalsePositives)
        {
            SpeedHackDetector detector = new GameObject("SpeedHackDetector").AddComponent<SpeedHackDetector>();
            detector.onDetection = callback;
            detector.interval = interval;
            detector.maxFalsePositives = maxFalsePositives;
        }

        void Update()
        {
            double watched = watch.Elapsed.TotalSeconds;
            double elapsed = watched - lastWatch;
            if (elapsed < interval) return;
            DateTime now = DateTime.UtcNow;
            double clock = (now - lastClock).TotalSeconds;
            lastWatch = watched;
            lastClock = now;
            if (Math.Abs(clock - elapsed) > elapsed * 0.2) falsePositives++;
            else falsePositives = 0;
            if (falsePositives > maxFalsePositives)
            {
                falsePositives = 0;
                onDetection();
            }
        }
    }
}
