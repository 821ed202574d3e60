/*
 * Holds references for a render-texture view and, on destroy, has RTManager clear this
 * GameObject's render texture.
 */
using UnityEngine;

using UnityEngine.UI;

public class RenderTextureNode : MonoBehaviour {
    public Camera rtCam;
    public RawImage rawImage;
    public GameObject container;
    public GameObject heroModel;
    public GameObject model;
    public RenderTextureType type;
    
    void OnDestroy() {
        RTManager.ClearRenderTexture(gameObject);
    }
}
