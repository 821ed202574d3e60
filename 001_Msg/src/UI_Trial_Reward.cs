/*
 * Shows every tower floor's rewards in a popup. On open it takes all C_ShineTowerInfo rows from
 * TrialData and gives them to a dynamic scroll view that builds one "Widget_UI_Trial_Reward" entry
 * per floor. UI_Trial opens it from the reward button and hides it again each time the tower
 * screen opens.
 */
using DataSupport;
using UnityEngine.UI;

public class UI_Trial_Reward : UI_Behaviour_Language
{
    private Button button__close;
    private UI_Common_DynamicScroll scriptTrialRewardScoll;
    private Text image__language_TopTitle;
    /*——————————————————————————————————以上为组件区————————————————————————————————————————————————*/


    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();
        scriptTrialRewardScoll = transform.Find("ScrollRect_Rank_reward").GetComponent<UI_Common_DynamicScroll>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = this.Onclick;
    }

    private void Onclick(UnityEngine.GameObject go)
    {
        if (go == this.button__close.gameObject)
        {
            this.CloseWindow();
        }
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="objects">填充对象的参数</param>
    protected override void OnOpenWindow(params object[] objects)
    {
        // The list is rebuilt on every open, so the rows match the current tower data.
        System.Collections.Generic.List<C_ShineTowerInfo> cShineTowerInfos = ClientDateBase.Instance().TrialData.GetTotalInfo();

        // The scroll view takes a list of object, so the typed floor rows are converted before
        // they are handed over.
        System.Collections.Generic.List<object> cloneObject = ConvertHelper.ConverDataToObjList(cShineTowerInfos);
        this.scriptTrialRewardScoll.SetUpdateShow(cloneObject, "Widget_UI_Trial_Reward");
    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__language_TopTitle, "CommonUI1029");
    }
}
