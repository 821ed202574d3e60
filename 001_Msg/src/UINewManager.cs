using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Owns the UI root with its two canvases, and the UIWindow screens: each is loaded from its
/// prefab on first open, kept by class name and reused afterwards. Closing a window returns to the
/// screen that UIManager recorded as its source, if any.
/// </summary>
public static class UINewManager
{
    /// <summary>
    /// Root of both canvases and of screens cached off-canvas; it survives scene loads.
    /// </summary>
    public static GameObject cacheUIRoot;
    /// <summary>
    /// The screen-space canvas that most screens sit on.
    /// </summary>
    public static GameObject OverLayCanvas;
    /// <summary>
    /// The canvas drawn by the UI camera, for screens mixed with effects and 3D models.
    /// </summary>
    public static Transform CameraCanvas;

    private static Dictionary<string, UIWindow> windowDic = new Dictionary<string, UIWindow>();

    public static void CreateUIManager()
    {
        if (cacheUIRoot != null)
            return;
        cacheUIRoot = new GameObject(UIDefine.UIRoot);
        Object.DontDestroyOnLoad(cacheUIRoot);

        OverLayCanvas = CreateCanvas("Canvas", null);

        GameObject cameraGO = new GameObject("UICamera");
        cameraGO.SetParent(cacheUIRoot, false);
        Camera camera = cameraGO.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.Depth;
        camera.orthographic = true;
        camera.depth = 5;
        CameraCanvas = CreateCanvas("Canvas_Camera", camera).transform;

        // The UI's input object; the phone's store SDK answers PluginMan on it by this name.
        new GameObject("EventSystem").SetParent(cacheUIRoot, false);
    }

    private static GameObject CreateCanvas(string name, Camera camera)
    {
        GameObject go = new GameObject(name);
        go.SetParent(cacheUIRoot, false);
        Canvas canvas = go.AddComponent<Canvas>();
        canvas.worldCamera = camera;
        ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        return go;
    }

    /// <summary>
    /// The size of the screen in canvas units.
    /// </summary>
    public static Vector2 GetScreenSize()
    {
        return ((RectTransform)CameraCanvas).rect.size;
    }

    public static T OpenWindow<T>(params object[] objects) where T : UIWindow
    {
        T window = GetWindow<T>();
        window.Open(objects);
        return window;
    }

    public static void OpenWindow(string name, params object[] objects)
    {
        UIWindow window;
        if (windowDic.TryGetValue(name, out window) && window != null)
            window.Open(objects);
    }

    /// <summary>
    /// Opens the window with a short pop-in: it grows from 80% to full size.
    /// </summary>
    public static void OpenWindowWithEffect<T>(params object[] objects) where T : UIWindow
    {
        T window = OpenWindow<T>(objects);
        window.transform.localScale = Vector3.one * 0.8f;
        window.transform.DOScale(Vector3.one, 0.2f);
    }

    /// <summary>
    /// Opening at the end of a jump: the screens left open by the jump's source are closed first.
    /// </summary>
    public static void JumpWindow<T>(params object[] objects) where T : UIWindow
    {
        UIManager.Instance.CloseSourceUi_AfterJumpUi(null);
        OpenWindow<T>(objects);
    }

    public static void CloseWindow<T>() where T : UIWindow
    {
        CloseWindow(typeof(T).Name);
    }

    public static void CloseWindow(string name)
    {
        UIWindow window;
        if (!windowDic.TryGetValue(name, out window) || window == null || !window.IsOpen)
            return;
        window.Close();
        UIManager.Instance.PopUI(name);
    }

    public static void CloseAllWindow()
    {
        foreach (UIWindow window in new List<UIWindow>(windowDic.Values))
        {
            if (window != null)
                window.Close();
        }
    }

    public static bool ContainWindow(string name)
    {
        return windowDic.ContainsKey(name) && windowDic[name] != null;
    }

    public static bool HasWindowOpened<T>() where T : UIWindow
    {
        UIWindow window;
        return windowDic.TryGetValue(typeof(T).Name, out window) && window != null && window.IsOpen;
    }

    /// <summary>
    /// The prefab is named after the class; the component is added when the prefab lacks it.
    /// </summary>
    private static T GetWindow<T>() where T : UIWindow
    {
        string name = typeof(T).Name;
        UIWindow window;
        if (windowDic.TryGetValue(name, out window) && window != null)
            return (T)window;
        GameObject go = SingletonGeneric<ResMan>.Instance.LoadUI(name);
        T newWindow = go.GetOrAddComponent<T>();
        windowDic[name] = newWindow;
        return newWindow;
    }
}
