// Stand-in for the game engine (UnityEngine.EventSystems): the data that a pointer event carries.
// The stand-in's EngineLoop.Press, Release and Click raise a player's touch.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        /// <summary>Where the pointer is, in screen pixels.</summary>
        public Vector2 position { get; }

        /// <summary>How far the pointer moved since the last event.</summary>
        public Vector2 delta { get; }

        /// <summary>Where the pointer went down.</summary>
        public Vector2 pressPosition { get; }
    }
}
