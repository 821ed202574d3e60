using UnityEngine;

/// <summary>
/// Base of the screens and widgets that UIManager and the widget lists drive. InitWindow runs
/// OnInitWindow once; OpenWindow initialises, wires the screen's handlers (OnRegistWindow) if they
/// are not wired yet, marks the screen open, shows it unless a subclass cleared isAutoEnable
/// (those show themselves later), then hands the arguments to OnOpenWindow; CloseWindow marks it
/// closed, unwires the handlers and hides it through OnCloseWindow. The engine messages are passed
/// on to the UI_* hooks, and replies registered with MsgManager arrive through MsgCallBack.
/// </summary>
public class UI_Behaviour : MonoBehaviour, IMsgCallBack
{
    private GameObject _cacheGameObject;
    private RectTransform _cacheTransform;
    private bool _isInitWindow;
    private bool _isRegistWindow;
    private UIState _uiState = UIState.Closed;

    protected bool isAutoEnable = true;

    /// <summary>
    /// Click and toggle handlers play their sound only while this is set.
    /// </summary>
    public bool canPlaySound = true;

    /// <summary>
    /// While set, replies are delivered even when the screen is not shown.
    /// </summary>
    public bool msgCallBack__doNotCheckUi { get; set; }

    public GameObject CacheGameObject
    {
        get
        {
            if (_cacheGameObject == null)
                _cacheGameObject = gameObject;
            return _cacheGameObject;
        }
    }

    public RectTransform CacheTransform
    {
        get
        {
            if (_cacheTransform == null)
                _cacheTransform = transform as RectTransform;
            return _cacheTransform;
        }
    }

    void Awake() { UI_Awake(); }
    void Start() { UI_Start(); }
    void OnEnable() { UI_OnEnable(); }
    void OnDisable() { UI_OnDisable(); }
    void OnDestroy() { UI_OnDestroy(); }

    protected virtual void UI_Awake() { }
    protected virtual void UI_Start() { }
    protected virtual void UI_OnEnable() { }
    protected virtual void UI_OnDisable() { }
    protected virtual void UI_OnDestroy() { }

    public void InitWindow()
    {
        if (_isInitWindow)
            return;
        _isInitWindow = true;
        OnInitWindow();
    }

    protected virtual void OnInitWindow() { }

    public void OpenWindow(params object[] objects)
    {
        InitWindow();
        if (!_isRegistWindow)
        {
            _isRegistWindow = true;
            OnRegistWindow();
        }
        _uiState = UIState.Opening;
        if (isAutoEnable && !CacheGameObject.activeSelf)
            CacheGameObject.SetActive(true);
        OnOpenWindow(objects);
    }

    protected virtual void OnOpenWindow(params object[] objects) { }

    /// <summary>
    /// Handlers wired here on the first open stay until the next close unwires them.
    /// </summary>
    protected virtual void OnRegistWindow() { }
    protected virtual void OnUnRegistWindow() { }

    /// <summary>
    /// The close sound replaces the click sound of the button that closed the screen.
    /// reDisplayFather reopens the screen this one was opened from, when UIManager recorded one.
    /// </summary>
    public void CloseWindow(bool canDeactive = true, bool canPlaySound = true, bool reDisplayFather = false)
    {
        _uiState = UIState.Closed;
        if (_isRegistWindow)
        {
            _isRegistWindow = false;
            OnUnRegistWindow();
        }
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.CloseUi);
            UGUI_EventListener.canPlaySound = false;
        }
        OnCloseWindow(canDeactive);
        if (reDisplayFather)
            UIManager.Instance.PopUI(GetType().Name);
    }

    protected virtual void OnCloseWindow(bool canDeactive = true)
    {
        if (canDeactive)
            CacheGameObject.SetActive(false);
    }

    public UIState GetUiState()
    {
        return _uiState;
    }

    public virtual UICanvasType GetCanvasType()
    {
        return UICanvasType.Overlay;
    }

    public virtual UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.FullScreen;
    }

    protected void RequestGuideSystem(string log = null)
    {
        SingletonGeneric<GuideMan>.Instance.RequestGuideSystem(log);
    }

    public virtual bool CanCallBack()
    {
        return msgCallBack__doNotCheckUi || (this != null && CacheGameObject.activeInHierarchy);
    }

    public virtual void MsgCallBack(Packet pack) { }
}
