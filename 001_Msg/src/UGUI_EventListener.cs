using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer events of one UI object as plain GameObject callbacks. Get adds the listener on first
/// use. A click plays the click sound unless its handler cleared canPlaySound (the opened or closed
/// screen then plays its own); onOnceClick runs for the next click only. A press held for
/// LongPressTime fires onLongPress once.
/// </summary>
public class UGUI_EventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public delegate void VoidDelegate(GameObject go);

    public const float LongPressTime = 0.5f;

    public static bool canPlaySound = true;

    /// <summary>
    /// True while a pointer is held on any listener, so scene clicks under the UI can be ignored.
    /// </summary>
    public static bool IsUIEvent
    {
        get { return pressedCount > 0; }
    }

    private static int pressedCount;

    public VoidDelegate onClick;
    public VoidDelegate onOnceClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onExit;
    public VoidDelegate onSelect;
    public VoidDelegate onLongPress;

    private bool isPressed;
    private bool longPressDone;
    private float pressTime;

    public static UGUI_EventListener Get(GameObject go)
    {
        return go.GetOrAddComponent<UGUI_EventListener>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onOnceClick != null)
        {
            VoidDelegate once = onOnceClick;
            onOnceClick = null;
            once(gameObject);
        }
        if (onClick != null)
            onClick(gameObject);
        if (canPlaySound)
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
        canPlaySound = true;
    }

    /// <summary>
    /// Pressing an object also selects it.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        SetPressed(true);
        longPressDone = false;
        pressTime = Time.unscaledTime;
        if (onDown != null)
            onDown(gameObject);
        if (onSelect != null)
            onSelect(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        SetPressed(false);
        if (onUp != null)
            onUp(gameObject);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject);
    }

    void Update()
    {
        if (isPressed && !longPressDone && Time.unscaledTime - pressTime >= LongPressTime)
        {
            longPressDone = true;
            if (onLongPress != null)
                onLongPress(gameObject);
        }
    }

    void OnDisable()
    {
        SetPressed(false);
    }

    private void SetPressed(bool pressed)
    {
        if (isPressed == pressed)
            return;
        isPressed = pressed;
        pressedCount += pressed ? 1 : -1;
    }
}
