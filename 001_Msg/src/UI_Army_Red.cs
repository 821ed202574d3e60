/*
 * Main army red-packet window with three parts: the send slots, the player's received-packet
 * counter and a ranking of senders. On open, it reopens every UI_Army_ArmyRed_ItemController under
 * "Red/Grid_Red" so each slot recomputes its own state. It shows the remaining-count text and the
 * five packet icons from ArmyData.RedCount. It then loads the army-red ranking and feeds it to a
 * dynamic scroll list. Close closes the window, and recharge opens UI_Recharge on top of it.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
public class UI_Army_Red : UI_Behaviour_Language
{
    /// <summary>
    /// Collected with inactive children included, so hidden slots are still reopened.
    /// </summary>
    private UI_Army_ArmyRed_ItemController[] uiArmyArmyRedItemControllers;

    /// <summary>
    /// Five icons in slot order Red1 to Red5, whose active state reflects RedCount.
    /// </summary>
    private GameObject[] gameObject__imagered__arrary;
    //关闭按钮
    private Button button__close;
    private Button button__recharge;
    private Text text__red_times;

    private GameObject GameObject__imagered_1;
    private GameObject GameObject__imagered_2;
    private GameObject GameObject__imagered_3;
    private GameObject GameObject__imagered_4;
    private GameObject GameObject__imagered_5;

    private UI_Common_DynamicScroll commonDynamicScroll;

    //国际化 军团发红包
    private Text Image_language_armyred;
    //国际化 我收到的红包
    private Text Image_language_myred;
    //国际化 军团发红包排名
    private Text Image_language_armyredrank;
    //国际化 充值
    private Text Image_language_charge;
    //国际化 土豪来点福利
    private Text Image_language_tuhaolaidianfuli;
    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();
        button__recharge = transform.Find("Red/button__recharge").GetComponent<Button>();

        uiArmyArmyRedItemControllers = transform.Find("Red/Grid_Red").GetComponentsInChildren<UI_Army_ArmyRed_ItemController>(true);
        GameObject__imagered_1 = transform.Find("OwnRed/Grid_Red/Red1/image__red").gameObject;
        GameObject__imagered_2 = transform.Find("OwnRed/Grid_Red/Red2/image__red").gameObject;
        GameObject__imagered_3 = transform.Find("OwnRed/Grid_Red/Red3/image__red").gameObject;
        GameObject__imagered_4 = transform.Find("OwnRed/Grid_Red/Red4/image__red").gameObject;
        GameObject__imagered_5 = transform.Find("OwnRed/Grid_Red/Red5/image__red").gameObject;

        text__red_times = transform.Find("OwnRed/text__red_times").GetComponent<Text>();

        gameObject__imagered__arrary = new GameObject[]
        {
               GameObject__imagered_1 ,
               GameObject__imagered_2,
               GameObject__imagered_3,
               GameObject__imagered_4,
               GameObject__imagered_5,
        };

        commonDynamicScroll = transform.Find("RedRank/ScrollRect_rank").GetComponent<UI_Common_DynamicScroll>();


        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__recharge.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            CloseWindow();
        }
        else if (go == button__recharge.gameObject)
        {
            // Opens the recharge window without closing this one.
            UIManager.Instance.OpenUi<UI_Recharge>(false);
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        int a;
        for (a = 0; a < uiArmyArmyRedItemControllers.Length; a++)
        {
            uiArmyArmyRedItemControllers[a].OpenWindow();
        }
        // The text shows 5 - RedCount against 5; for example, RedCount 2 gives "3" for %1 and "5"
        // for %2.
        text__red_times.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1043).Replace("%1", (5 - ClientDateBase.Instance().ArmyData.RedCount).ToString()).Replace("%2", 5.ToString());
        UpdateShow__CanGetRedTimes_(ClientDateBase.Instance().ArmyData.RedCount);

        RankDate data = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArmyRedID);
        // Without rank data, the method stops here and the scroll list keeps whatever it showed
        // before.
        if (data == null) return;
        System.Collections.Generic.List<C_RankInfo> li = data.GetRankList();
        // The scroll takes a List<object>, so the typed rank list is converted first.
        System.Collections.Generic.List<object> liGo = ConvertHelper.ConverDataToObjList(li);


        commonDynamicScroll.SetUpdateShow(liGo, UIDefine.UI_ArmyRed_Rank);


    }
    /// <summary>
    /// times is expected to be between 0 and 5, the length of the array.
    /// </summary>
    private void UpdateShow__CanGetRedTimes_(int times)
    {
        // Hides icons from index times onward, then shows the first times icons; with times 2,
        // Red1 and Red2 are shown and Red3 to Red5 are hidden.
        for (int i = times; i < gameObject__imagered__arrary.Length; i++)
        {
            gameObject__imagered__arrary[i].SetActive(false);
        }
        for (int j = 0; j < times; j++)
        {
            gameObject__imagered__arrary[j].SetActive(true);
        }
    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Image_language_armyred = transform.Find("Title/text__title").GetComponent<Text>();
        Image_language_myred = transform.Find("OwnRed/text__title").GetComponent<Text>();
        Image_language_armyredrank = transform.Find("RedRank/text__title").GetComponent<Text>();
        Image_language_charge = button__recharge.transform.Find("text__recharge").GetComponent<Text>();
        Image_language_tuhaolaidianfuli = transform.Find("Red/text__title").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Image_language_armyred, LanguageString.ArmyUI1026);
        SetLanguageImage(Image_language_myred, LanguageString.ArmyUI1029);
        SetLanguageImage(Image_language_armyredrank, LanguageString.ArmyUI1030);
        SetLanguageImage(Image_language_charge, LanguageString.CommonUI1040);
        SetLanguageImage(Image_language_tuhaolaidianfuli, LanguageString.ArmyUI1031);
    }

}
