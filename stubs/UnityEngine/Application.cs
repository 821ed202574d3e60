// Stand-in for the game engine (UnityEngine): the application. streamingAssetsPath is the
// StreamingAssets folder beside the program (the build copies it there, as the engine's does);
// persistentDataPath is a writable folder beside it, or the folder that the environment variable
// UNITY_PERSISTENT_DATA names.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string persistentPath;

        public static event Action<string, string, LogType> logMessageReceived;

        internal static void RaiseLogMessage(string text, LogType type)
        {
            logMessageReceived?.Invoke(text, Environment.StackTrace, type);
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    persistentPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
                    if (string.IsNullOrEmpty(persistentPath)) persistentPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                    Directory.CreateDirectory(persistentPath);
                }
                return persistentPath;
            }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }

        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }

        /// <summary>Ends the run: OnApplicationQuit goes to every behaviour and EngineLoop stops.</summary>
        public static void Quit() { EngineLoop.RequestQuit(); }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum ThreadPriority
    {
        BelowNormal = 1,
        High = 4,
    }

    public enum SystemLanguage
    {
        English = 10,
    }
}
