using UnityEngine;

/// <summary>
/// Fits a UI canvas to the screen: the canvas is laid out for a screen designHeight pixels high, so
/// it is scaled by the screen's height and gets the screen's width at that scale (wider screens get
/// a wider canvas). Applied at start and again whenever the screen size changes.
/// </summary>
public class Tool_CanvasScaler : MonoBehaviour
{
    public float designHeight = 720f;

    private int screenWidth;
    private int screenHeight;

    void Awake()
    {
        Apply();
    }

    void Update()
    {
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            Apply();
        }
    }

    private void Apply()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        Canvas canvas = GetComponent<Canvas>();
        if (canvas == null)
        {
            return;
        }
        float scale = screenHeight / designHeight;
        canvas.scaleFactor = scale;
        RectTransform rect = transform as RectTransform;
        if (rect != null)
        {
            rect.sizeDelta = new Vector2(screenWidth / scale, designHeight);
        }
    }
}
