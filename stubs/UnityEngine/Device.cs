// Stand-in for the game engine (UnityEngine): the device. The screen is a size with nothing drawn
// on it (1280 x 720 until the game sets another); there is no mouse, keyboard or touch screen, so
// Input reports nothing pressed and no touches.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class SystemInfo
    {
        /// <summary>The stand-in's renderer draws nothing, so every effect is as well supported as any other.</summary>
        public static bool supportsImageEffects { get { return true; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static int touchCount { get { return 0; } }

        public static bool GetMouseButtonUp(int button) { return false; }

        public static bool GetKeyDown(KeyCode key) { return false; }

        public static Touch GetTouch(int index) { throw new UnityException("Index out of bounds."); }
    }

    public struct Touch
    {
        public TouchPhase phase { get; }
    }

    public enum TouchPhase
    {
        Ended = 3,
        Canceled = 4,
    }

    public enum KeyCode
    {
        Escape = 27,
    }
}
