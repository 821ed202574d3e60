using UnityEngine;

/// <summary>
/// Lays the four dimming panels of the guide canvas around a target so that only the target stays
/// uncovered: left and right span the canvas height beside it, top and bottom span its width above
/// and below it. Positions are worked out in the canvas's own space.
/// </summary>
public static class GuideMaskHelper
{
    public static void Left(RectTransform canvas, RectTransform panel, RectTransform target)
    {
        Rect area = canvas.rect;
        Rect hole = TargetRect(canvas, target);
        Place(panel, area.xMin, hole.xMin, area.yMin, area.yMax);
    }

    public static void Right(RectTransform canvas, RectTransform panel, RectTransform target)
    {
        Rect area = canvas.rect;
        Rect hole = TargetRect(canvas, target);
        Place(panel, hole.xMax, area.xMax, area.yMin, area.yMax);
    }

    public static void Top(RectTransform canvas, RectTransform panel, RectTransform target)
    {
        Rect area = canvas.rect;
        Rect hole = TargetRect(canvas, target);
        Place(panel, hole.xMin, hole.xMax, hole.yMax, area.yMax);
    }

    public static void Bottom(RectTransform canvas, RectTransform panel, RectTransform target)
    {
        Rect area = canvas.rect;
        Rect hole = TargetRect(canvas, target);
        Place(panel, hole.xMin, hole.xMax, area.yMin, hole.yMin);
    }

    private static Rect TargetRect(RectTransform canvas, RectTransform target)
    {
        Vector3[] corners = new Vector3[4];
        target.GetWorldCorners(corners);
        Vector2 min = canvas.InverseTransformPoint(corners[0]);
        Vector2 max = min;
        for (int i = 1; i < 4; i++)
        {
            Vector2 p = canvas.InverseTransformPoint(corners[i]);
            min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
            max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
        }
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    /// <summary>
    /// Points in canvas space, whose origin is the canvas's pivot; the panel is centred on the
    /// canvas's pivot so its position is the middle of the span.
    /// </summary>
    private static void Place(RectTransform panel, float xMin, float xMax, float yMin, float yMax)
    {
        panel.anchorMin = panel.anchorMax = panel.pivot = new Vector2(0.5f, 0.5f);
        panel.sizeDelta = new Vector2(Mathf.Max(0f, xMax - xMin), Mathf.Max(0f, yMax - yMin));
        panel.anchoredPosition = new Vector2((xMin + xMax) / 2f, (yMin + yMax) / 2f);
    }
}
