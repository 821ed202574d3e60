using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows 3D models in the UI: a container (a RawImage such as "Camera_3DIcon") gets a
/// RenderTextureNode whose camera films the container's "HeroModel" child into a render texture of
/// the RawImage's size, which the RawImage shows.
/// </summary>
public static class RTManager
{
    /// <summary>
    /// model (may be null) is put into the container's HeroModel; calling again for the same
    /// container reuses its node.
    /// </summary>
    public static void AddRenderTexture(GameObject container, GameObject model, RenderTextureType type)
    {
        RenderTextureNode node = container.GetOrAddComponent<RenderTextureNode>();
        node.container = container;
        node.type = type;
        if (node.rawImage == null)
        {
            node.rawImage = container.GetOrAddComponent<RawImage>();
        }
        if (node.heroModel == null)
        {
            Transform holder = container.transform.Find("HeroModel");
            node.heroModel = holder != null ? holder.gameObject : new GameObject("HeroModel");
            node.heroModel.transform.SetParent(container.transform, false);
        }
        if (node.rtCam == null)
        {
            GameObject camGo = new GameObject("RTCamera");
            camGo.transform.SetParent(container.transform, false);
            camGo.transform.localPosition = node.heroModel.transform.localPosition + new Vector3(0f, 0f, -10f);
            node.rtCam = camGo.AddComponent<Camera>();
            node.rtCam.clearFlags = CameraClearFlags.Depth;
        }
        if (node.rtCam.targetTexture == null)
        {
            Rect rect = node.rawImage.rectTransform.rect;
            node.rtCam.targetTexture = new RenderTexture(Mathf.Max(1, (int)rect.width), Mathf.Max(1, (int)rect.height), 24);
        }
        node.rawImage.texture = node.rtCam.targetTexture;
        node.rtCam.enabled = true;
        if (model != null)
        {
            node.model = model;
            model.transform.SetParent(node.heroModel.transform, false);
        }
    }

    /// <summary>
    /// Releases the container's render texture and stops its camera; the model stays with its
    /// owner. A container without a node is left alone.
    /// </summary>
    public static void ClearRenderTexture(GameObject container)
    {
        RenderTextureNode node = container.GetComponent<RenderTextureNode>();
        if (node == null)
        {
            return;
        }
        if (node.rawImage != null)
        {
            node.rawImage.texture = null;
        }
        if (node.rtCam != null)
        {
            node.rtCam.targetTexture = null;
            node.rtCam.enabled = false;
        }
        node.model = null;
    }
}
