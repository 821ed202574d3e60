// Stand-in for the game engine (UnityEngine): frame time. Each frame of EngineLoop advances it by
// one step of Application.targetFrameRate (60 per second when unset), scaled by timeScale.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        const float MaximumDeltaTime = 1f / 3f;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float unscaledStep;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get { return unscaledStep; } }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void BeginFrame()
        {
            int rate = Application.targetFrameRate;
            unscaledStep = rate > 0 ? System.Math.Min(1f / rate, MaximumDeltaTime) : 1f / 60f;
            deltaTime = unscaledStep * timeScale;
            time += deltaTime;
            unscaledTime += unscaledStep;
            frameCount++;
        }
    }
}
