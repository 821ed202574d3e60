using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows how far the player has come towards the guide's next reward. Closing it lets the guide go
/// on to its next step.
/// </summary>
public class UI_GuideReward : UI_Behaviour_Language
{
    private Slider slider__progress;
    private Text text__progress;
    private Button button__close;

    protected override void OnInitWindow()
    {
        slider__progress = transform.Find("slider__progress").GetComponent<Slider>();
        text__progress = transform.Find("slider__progress/text__progress").GetComponent<Text>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    /// <summary>
    /// current of target steps done, e.g. 3 of 5 fills the bar to 0.6 and reads "3/5".
    /// </summary>
    public void SetProgress(int current, int target)
    {
        InitWindow();
        slider__progress.value = target > 0 ? Mathf.Clamp01((float)current / target) : 1f;
        text__progress.text = current + "/" + target;
    }

    /// <summary>
    /// A new widget is loaded for each guide step, so a closed one is destroyed.
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            CloseWindow();
            Destroy(CacheGameObject);
            SingletonGeneric<GuideMan>.Instance.CheckTodo15_UI_Closed();
        }
    }
}
