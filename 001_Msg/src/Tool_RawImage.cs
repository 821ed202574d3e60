using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a UI RawImage ("Camera_3DIcon") that shows the models under its HeroModel child through
/// RTManager; the dialogue screen switches the left and right portraits on and off with it.
/// </summary>
public class Tool_RawImage : MonoBehaviour
{
    private RenderTextureNode node;

    public void SetType(RenderTextureType type)
    {
        RTManager.AddRenderTexture(gameObject, null, type);
        node = GetComponent<RenderTextureNode>();
    }

    public void EnableRawImage()
    {
        SetShow(true);
    }

    public void DisableRawImage()
    {
        SetShow(false);
    }

    private void SetShow(bool show)
    {
        GetComponent<RawImage>().enabled = show;
        if (node != null && node.rtCam != null)
        {
            node.rtCam.enabled = show;
        }
    }
}
