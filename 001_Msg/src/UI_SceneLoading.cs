using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen between scenes. Its bar follows the progress events (a percentage, as an int
/// or a float) and it closes itself when the scene is ready. Opened with a background id and false
/// it shows that loading background; otherwise the UI_RandomImage on it picks one.
/// </summary>
public class UI_SceneLoading : UIWindow
{
    private Slider mSlider;
    private Text mProgressText;
    private Image mBgImage;
    private string mBgName;

    protected override void OnSetParent()
    {
        mParentType = UIParentEnum.BaseCanvas;
        base.OnSetParent();
    }

    /// <summary>
    /// The bar, its text and the background are taken from the prefab when it has them.
    /// </summary>
    protected override void OnInitWindow()
    {
        Slider[] sliders = GetComponentsInChildren<Slider>(true);
        mSlider = sliders.Length > 0 ? sliders[0] : null;
        Text[] texts = GetComponentsInChildren<Text>(true);
        mProgressText = texts.Length > 0 ? texts[0] : null;
        Transform bg = transform.Find("image__loading");
        mBgImage = bg != null ? bg.GetComponent<Image>() : null;
    }

    protected override void OnSetParamList(params object[] objects)
    {
        mBgName = objects != null && objects.Length > 1 && !(bool)objects[1] ? objects[0].ToString() : null;
    }

    protected override void OnRegistWindow()
    {
        UIEventManager.AddListener(UIDefine.Event_SceneProgress, OnProgress);
        UIEventManager.AddListener(UIDefine.Event_SceneProgressSmoonthClose, OnSceneReady);
    }

    protected override void OnUnRegistWindow()
    {
        UIEventManager.RemoveListener(UIDefine.Event_SceneProgress, OnProgress);
        UIEventManager.RemoveListener(UIDefine.Event_SceneProgressSmoonthClose, OnSceneReady);
    }

    protected override void OnOpenWindow()
    {
        SetProgress(0f);
        if (mBgName != null && mBgImage != null)
        {
            UI_RandomImage.bg_image_name = mBgName;
            mBgImage.sprite = SingletonGeneric<LoaderManager>.Instance.LoadLoadingBG(mBgName);
        }
    }

    private void OnProgress(object _param)
    {
        SetProgress(_param is int ? (int)_param : (float)_param);
    }

    private void OnSceneReady(object _param)
    {
        SetProgress(100f);
        CloseWindow();
    }

    private void SetProgress(float percent)
    {
        float value = Mathf.Clamp01(percent / 100f);
        if (mSlider != null)
        {
            mSlider.value = value;
        }
        if (mProgressText != null)
        {
            mProgressText.text = string.Format("loading {0}%", (100 * value).ToString("0.0"));
        }
    }
}
