// Stand-in for the game engine (UnityEngine): the immediate-mode GUI that OnGUI draws with. There
// is no screen to draw on and no mouse to click: drawing calls draw nothing, buttons are never
// clicked, a text field keeps its text, and the current event is always a repaint.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        public static void Label(Rect position, string text) { }

        public static void Box(Rect position, string text) { }

        public static bool Button(Rect position, string text) { return false; }

        public static string TextField(Rect position, string text) { return text; }

        public static void BeginGroup(Rect position) { }

        public static void EndGroup() { }
    }

    public static class GUILayout
    {
        public static bool Button(string text) { return false; }
    }

    public class GUIStyle
    {
        public FontStyle fontStyle { get; set; }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public enum FontStyle
    {
        Bold = 1,
    }

    public sealed class Event
    {
        static readonly Event repaint = new Event();

        public static Event current { get { return repaint; } }

        public EventType type { get { return EventType.Repaint; } }

        public Vector2 mousePosition { get { return Vector2.zero; } }

        public int button { get { return 0; } }

        public int clickCount { get { return 0; } }
    }

    public enum EventType
    {
        MouseDown = 0,
        Repaint = 7,
    }
}
