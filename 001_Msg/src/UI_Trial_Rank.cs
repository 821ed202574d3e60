/*
 * Shows the tower rank list in a popup. On open it reads the stored rank data for
 * Client_Define.Rank__TowerID and passes it, as a list of objects, to a dynamic scroll view that
 * builds "Widget_UI_Trial_Rank_Role" rows. UI_Trial opens this panel only after the rank reply
 * arrives. The close button calls CloseWindow.
 */
using DataSupport;
using UI_Enum;
using UI_struct;
using UnityEngine.UI;

public class UI_Trial_Rank : UI_Behaviour_Language
{
    private Text image_language_TopTitle;
    private Button button__close;
    private UI_Common_DynamicScroll scripTrialRankScroll;
    /*——————————————————————————————————以上为组件区————————————————————————————————————————————————*/


    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();
        scripTrialRankScroll = transform.Find("ScrollRect_RankList").GetComponent<UI_Common_DynamicScroll>();
        this.image_language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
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
        // GetRankDate must return data for the tower ID here, or the chained GetRankList call
        // fails.
        System.Collections.Generic.List<C_RankInfo> rankInfos = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__TowerID).GetRankList();
        System.Collections.Generic.List<object> cloneObject = ConvertHelper.ConverDataToObjList(rankInfos);
        // Each row receives one C_RankInfo from this list; UI_Trial_Rank_ItemController casts it
        // back from objects[0].
        this.scripTrialRankScroll.SetUpdateShow(cloneObject, "Widget_UI_Trial_Rank_Role");
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image_language_TopTitle, "TrialUI1004");
    }
}
