// Stand-in for the game engine (UnityEngine): cameras, renderers, render textures. Nothing is
// drawn and no pixels exist, but a camera projects between world and screen for real, renders
// once a frame (handing the frame to the OnRenderImage effects of its object), and renderers and
// render textures keep their settings.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        RenderTexture frame;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        public float fieldOfView { get; set; } = 60f;

        public float depth { get; set; }

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        public int cullingMask { get; set; } = -1;

        public float farClipPlane { get; set; } = 1000f;

        public RenderTexture targetTexture { get; set; }

        int PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }

        int PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        /// <summary>Half the height of the view at the given distance in front of the camera.</summary>
        float HalfHeight(float distance)
        {
            return orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// <summary>Pixels from the bottom-left of the screen; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = HalfHeight(v.z);
            float aspect = (float)PixelWidth / PixelHeight;
            return new Vector3((v.x / (half * aspect) + 1f) * 0.5f * PixelWidth, (v.y / half + 1f) * 0.5f * PixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float half = HalfHeight(position.z);
            float aspect = (float)PixelWidth / PixelHeight;
            var v = new Vector3((position.x / PixelWidth * 2f - 1f) * half * aspect, (position.y / PixelHeight * 2f - 1f) * half, position.z);
            return transform.position + transform.rotation * v;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }

        /// <summary>Renders the frame: the image effects of the camera's object pass it on to targetTexture (or the screen).</summary>
        public void Render()
        {
            if (frame == null || frame.width != PixelWidth || frame.height != PixelHeight) frame = new RenderTexture(PixelWidth, PixelHeight, 24);
            foreach (MonoBehaviour effect in GetComponents<MonoBehaviour>())
                if (effect.isActiveAndEnabled) EngineLoop.Message(effect, "OnRenderImage", frame, targetTexture);
        }

        internal override void EngineRender() { Render(); }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Depth = 3,
    }

    /// <summary>A renderer holds materials; until art gives it others, the engine's one blank default material.</summary>
    public class Renderer : Component
    {
        static readonly Material defaultMaterial = new Material { name = "Default-Material" };
        Material[] shared = { defaultMaterial };
        bool instanced;

        public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } }

        /// <summary>The renderer's own copies of its materials, made on first use, so that edits leave the shared ones alone.</summary>
        public Material material
        {
            get
            {
                MakeInstances();
                return sharedMaterial;
            }
        }

        public Material[] materials
        {
            get
            {
                MakeInstances();
                return (Material[])shared.Clone();
            }
        }

        void MakeInstances()
        {
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < shared.Length; i++)
                if ((object)shared[i] != null) shared[i] = new Material(shared[i]);
        }

        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public int width { get; }

        public int height { get; }

        public RenderTextureFormat format { get; }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default); }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture(width, height, depthBuffer, format);
        }

        public static void ReleaseTemporary(RenderTexture temp) { }

        /// <summary>A hint to the graphics driver that the texture is drawn over without a clear; no driver here.</summary>
        public void MarkRestoreExpected() { }
    }

    public enum RenderTextureFormat
    {
        Default = 7,
    }

    public enum FilterMode
    {
        Bilinear = 1,
    }

    /// <summary>Joins the meshes under an object for faster drawing; nothing is drawn, so there is nothing to join.</summary>
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }

    /// <summary>No pixels exist, so a copy between textures (through a material or not) has nothing to copy.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }

        public static void Blit(Texture source, RenderTexture dest, Material mat) { }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    /// <summary>The scene's lighting settings; they are kept, nothing is lit.</summary>
    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }
}
