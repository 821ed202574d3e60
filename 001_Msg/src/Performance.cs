using UnityEngine;

/// <summary>
/// Frame rate shown in the top left corner. LaunchStage adds it when config.property sets
/// usePerformance.
/// </summary>
public class Performance : MonoBehaviour
{
    private const float UpdateInterval = 0.5f;

    private float intervalStart;
    private int frames;
    private float fps;

    private void Update()
    {
        frames++;
        float elapsed = Time.unscaledTime - intervalStart;
        if (elapsed >= UpdateInterval)
        {
            fps = frames / elapsed;
            frames = 0;
            intervalStart = Time.unscaledTime;
        }
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 200, 30), "FPS: " + fps.ToString("0.0"));
    }
}
