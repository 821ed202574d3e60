using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A screen opened through UINewManager. The first open puts it under the canvas that mParentType
/// names (OnSetParent) and runs OnInitWindow; every open hands the arguments to OnSetParamList,
/// shows the screen on top, wires its handlers (OnRegistWindow) once while it stays open and then
/// runs OnOpenWindow. Closing unwires them (OnUnRegistWindow), runs OnCloseWindow and hides it.
/// </summary>
public class UIWindow : MonoBehaviour
{
    protected UIParentEnum mParentType = UIParentEnum.BaseCameraCanvas;

    private bool mIsInit;
    private bool mIsOpen;

    public bool IsOpen
    {
        get { return mIsOpen; }
    }

    public void Open(params object[] objects)
    {
        if (!mIsInit)
        {
            mIsInit = true;
            OnSetParent();
            OnInitWindow();
        }
        OnSetParamList(objects);
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        if (!mIsOpen)
        {
            mIsOpen = true;
            OnRegistWindow();
        }
        OnOpenWindow();
    }

    public void Close()
    {
        if (!mIsOpen)
            return;
        mIsOpen = false;
        OnUnRegistWindow();
        OnCloseWindow();
        gameObject.SetActive(false);
    }

    public void CloseWindow()
    {
        UINewManager.CloseWindow(GetType().Name);
    }

    protected virtual void OnSetParent()
    {
        Transform parent;
        switch (mParentType)
        {
            case UIParentEnum.BaseCanvas:
                parent = UINewManager.OverLayCanvas.transform;
                break;
            case UIParentEnum.BaseCameraCanvas:
                parent = UINewManager.CameraCanvas;
                break;
            default:
                parent = UINewManager.cacheUIRoot.transform;
                break;
        }
        transform.SetParent(parent, false);
    }

    protected virtual void OnInitWindow() { }
    protected virtual void OnSetParamList(params object[] objects) { }
    protected virtual void OnRegistWindow() { }
    protected virtual void OnOpenWindow() { }
    protected virtual void OnUnRegistWindow() { }
    protected virtual void OnCloseWindow() { }

    protected void SetLanguageImage(Text text, string languageId, bool needModify = false)
    {
        text.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(languageId, needModify);
    }

    /// <summary>
    /// Word images live in the current language's sprite folder under the language id.
    /// </summary>
    protected void SetLanguageImage(Image image, string languageId)
    {
        ResMan resMan = SingletonGeneric<ResMan>.Instance;
        image.sprite = resMan.LoadSprite(resMan.LoadCSV_Languagepath((int)ClientDateBase.Instance().ClientLanguageEnum) + "/" + languageId);
    }
}
