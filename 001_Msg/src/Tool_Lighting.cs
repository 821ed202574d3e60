using UnityEngine;

/// <summary>
/// Sits on the root of a 3D scene shown behind the UI (the town's SceneMain, the interface scenes)
/// and holds that scene's ambient light, which it applies whenever the scene is shown.
/// </summary>
public class Tool_Lighting : MonoBehaviour
{
    public Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);

    void OnEnable()
    {
        RenderSettings.ambientLight = ambientLight;
    }
}
