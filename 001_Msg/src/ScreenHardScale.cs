using UnityEngine;

/// <summary>
/// Lowers the render resolution of screens taller than the design height to that height, keeping
/// the screen's aspect, so large screens do not pay for pixels the UI was not drawn for.
/// </summary>
public static class ScreenHardScale
{
    private const int DesignHeight = 720;

    public static void setDesignContentScale()
    {
        int width = Screen.width;
        int height = Screen.height;
        if (height <= DesignHeight)
            return;
        Screen.SetResolution(width * DesignHeight / height, DesignHeight, true);
    }
}
