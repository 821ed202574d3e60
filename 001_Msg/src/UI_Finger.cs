/*
 * Attaches a guide finger, loaded from the "UI_Guide" UI, under the FunctionButton child when this
 * object is enabled and the player's level is below the limit. The finger is created once and
 * cached, so later enables don't load it again. SetFingerPosition converts a target's world
 * position into FunctionButton's local space through the canvas camera, and
 * SetGuideStory_FingerState shows or hides the cached finger; both do nothing to the finger until
 * it has been loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Finger : MonoBehaviour
{
    private GameObject _uiFinger_GuideStory;

    private void OnEnable()
    {
        if (CanLoadGuideStoryFinger())
        {
            TryLoadGuideStory_Finger();
        }
    }

    #region Tryloading the finger
    private bool CanLoadGuideStoryFinger()
    {
        // Any level below 9999 passes; the value comes from the client player data.
        return ClientDateBase.Instance().PlayerInfoData.Lv < 9999;
    }
    /// <summary>
    /// The method to load the finger of the ui story
    /// </summary>
    private void TryLoadGuideStory_Finger()
    {
        if (_uiFinger_GuideStory == null)
        {
            _uiFinger_GuideStory = SingletonGeneric<ResMan>.Instance.LoadUI("UI_Guide");
            _uiFinger_GuideStory.GetComponent<UI_Guide_TweenAnimation>().GuideType = Guide_Type_Enum.Main_StoryButtonFinger;
            _uiFinger_GuideStory.name = "UI_Guide_Story";
            // Both light rings of the guide prefab are hidden so only the finger shows.
            _uiFinger_GuideStory.transform.Find("image__lightring_gold").gameObject.SetActive(false);
            _uiFinger_GuideStory.transform.Find("image__lightring").gameObject.SetActive(false);
            // Passing false keeps the finger's local position and scale instead of preserving its
            // world placement.
            _uiFinger_GuideStory.transform.SetParent(transform.Find("FunctionButton"), false);
            _uiFinger_GuideStory.SetActive(true);
        }
    }
    #endregion
    #region The position of the finger.
    /// <summary>
    /// Calculate the position of the finger 
    /// </summary>
    /// <param name="target"> transform in world space</param>
    private Vector2 CalculatStoryFingerPosition(RectTransform target)
    {
        var localPosition = Vector2.zero;
        var camera = UINewManager.CameraCanvas.GetComponent<Canvas>().worldCamera;
        // The world position goes to screen space and then into FunctionButton's local space, both
        // through the same canvas camera.
        Vector2 v = (Vector2)RectTransformUtility.WorldToScreenPoint(camera, target.position);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.Find("FunctionButton").GetComponent<RectTransform>(), v, camera, out localPosition);
        // Half the target's size is added, so a 100x60 target shifts the result by (50, 30).
        return localPosition + target.sizeDelta / 2;
    }
    /// <summary>
    /// Set the position of the finger.
    /// </summary>
    /// <param name="target">target</param>
    public void SetFingerPosition(RectTransform target)
    {
        var localposition = CalculatStoryFingerPosition(target);
        if (_uiFinger_GuideStory != null)
        {
            _uiFinger_GuideStory.GetComponent<RectTransform>().anchoredPosition = localposition;
        }
    }

    #endregion
    #region export some set method in the inface .
    public void SetGuideStory_FingerState(bool enabled)
    {
        if (CanLoadGuideStoryFinger() && _uiFinger_GuideStory != null)
        {
            _uiFinger_GuideStory.SetActive(enabled);
        }
    }
    #endregion
}
