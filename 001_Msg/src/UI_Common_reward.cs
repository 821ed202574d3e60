/*
 * Shared reward window with up to three tabs: rank rewards through a dynamic scroll, dan rewards
 * as one row per reward entry and, only in layouts that have a chest toggle, ladder chest boxes.
 * OnOpenWindow takes the dan reward list and a display type, stores the type in the static Type
 * read by each rank row, then selects the chest tab if present or else the rank tab. Each tab
 * handler shows or hides its panel, sets the description text and fills its content when switched
 * on. The language section sets toggle artwork and the title by the same layout check.
 */
using DataBaseSpace;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static DataBaseSpace.ParameterDate;

/// <summary>
/// 奖励 界面     EXMARK   ----用于所有可以显示奖励的界面
/// </summary>
public class UI_Common_reward : UI_Behaviour_Language
{
    Toggle toggle__Rank_reward;
    Toggle toggle__Dan_reward;

    GameObject gameObject_Rank_reward;
    GameObject gameObject_Dan_reward;

    RectTransform parenTransform__Dan;
    List<UI_Common_Reward_DanItem> uiArenaRewardDanItemList = new List<UI_Common_Reward_DanItem>();

    Button button__close;
    Text text__des;

    UI_Common_DynamicScroll _uiCommonDynamicScroll;

    //专属于段位奖励 EXMARK
    Toggle toggle__Chest_reward;
    RectTransform parentRectTransform__chest;
    GameObject gameObject_chest_reward;
    UI_Ladder_BoxItemController[] uiLadderBoxItemControllerArrary;


    List<C_Common__Reward> cache__arenaRewardInfoList = new List<C_Common__Reward>();
    /// <summary>
    /// Static so UI_Common_Reward_RankItem rows can read it; 1 is arena, 2 is ladder, and any other
    /// value leaves the rank count at -1.
    /// </summary>
    public static int Type;//显示的类型   1  是竞技场排名     2是天梯排名

    protected override void OnInitWindow()
    {
        toggle__Rank_reward = transform.Find("toggle_group/toggle__Rank_reward").GetComponent<Toggle>();
        toggle__Dan_reward = transform.Find("toggle_group/toggle__Dan_reward").GetComponent<Toggle>();
        gameObject_Dan_reward = transform.Find("ScrollRect_Dan_reward").gameObject;
        gameObject_Rank_reward = transform.Find("ScrollRect_Rank_reward").gameObject;
        parenTransform__Dan = transform.Find("ScrollRect_Dan_reward/RewardList").GetComponent<RectTransform>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        text__des = transform.Find("text__des").GetComponent<Text>();

        toggle__Dan_reward.onValueChanged.AddListener(OnDanToggleValueChanged);
        toggle__Rank_reward.onValueChanged.AddListener(OnRankToggleValueChanged);
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        GameUtil.ForceClipping(transform.Find("ScrollRect_Dan_reward").gameObject);
        GameUtil.ForceClipping(transform.Find("ScrollRect_Rank_reward").gameObject);
        _uiCommonDynamicScroll = transform.Find("ScrollRect_Rank_reward").GetComponent<UI_Common_DynamicScroll>();

        #region 兼容段位
        // Layouts without the chest toggle stop here, leaving all chest fields null; later code
        // tests toggle__Chest_reward or the toggle path before touching them.
        if (!transform.Find("toggle_group/toggle__Chest_reward")) { return; }
        toggle__Chest_reward = transform.Find("toggle_group/toggle__Chest_reward").GetComponent<Toggle>();
        parentRectTransform__chest = transform.Find("Chest_reward/RewardList").GetComponent<RectTransform>();
        toggle__Chest_reward.onValueChanged.AddListener(OnChestToggleValueChanged);
        gameObject_chest_reward = transform.Find("Chest_reward").gameObject;
        uiLadderBoxItemControllerArrary = parentRectTransform__chest.GetComponentsInChildren<UI_Ladder_BoxItemController>(true);
        #endregion
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Expects exactly two arguments: the dan reward list and the display type.
        if (objects == null || objects.Length != 2)
        {
            Debug.LogError("数据异常  [UI_Arena_reward]");
            return;
        }

        cache__arenaRewardInfoList = (List<C_Common__Reward>)objects[0];
        // Type must be stored before a tab is selected, since the rank tab and its rows read it.
        Type = (int)objects[1];

        if (cache__arenaRewardInfoList == null)
        {
            Debug.LogError("数据异常 [UI_Arena_reward]");
            return;
        }

        if (toggle__Chest_reward != null)
        {
            // The listener is invoked directly because setting isOn raises onValueChanged only
            // when the value changes, so a toggle already on would otherwise skip refilling its
            // content; canPlaySound is set true only after this first selection.
            toggle__Chest_reward.onValueChanged.Invoke(true);
            toggle__Chest_reward.isOn = true;
            canPlaySound = true;
        }
        else
        {
            toggle__Rank_reward.onValueChanged.Invoke(true);
            toggle__Rank_reward.isOn = true;
            canPlaySound = true;
        }
    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // Both tabs start off on the next open; the chest toggle is not reset here.
        toggle__Dan_reward.isOn = false;
        toggle__Rank_reward.isOn = false;
    }

    //关闭
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            CloseWindow(true, true);
            // Box controllers exist only in the chest layout, so they are reset only when that
            // toggle is found.
            if (transform.Find("toggle_group/toggle__Chest_reward"))
            {
                for (int i = 0; i < uiLadderBoxItemControllerArrary.Length; i++)
                {
                    uiLadderBoxItemControllerArrary[i].Reset();
                }
            }
        }
    }

    //段位专属
    private void OnChestToggleValueChanged(bool arg0)
    {
        gameObject_chest_reward.SetActive(arg0);
        if (arg0)
        {
            if (canPlaySound) AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            text__des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1005", false);

            // Controller i gets the i-th value in the dictionary's enumeration order, so the
            // dictionary needs at least as many entries as there are controllers.
            List<LadderBoxDate> cache__BoxDateList = new List<LadderBoxDate>(ClientDateBase.Instance().LadderData.LadderBoxDateDic.Values);
            for (int i = 0; i < uiLadderBoxItemControllerArrary.Length; i++)
            {
                uiLadderBoxItemControllerArrary[i].OpenWindow(cache__BoxDateList[i], i);
            }
        }
    }

    //竞技场
    private void OnRankToggleValueChanged(bool arg)
    {
        GameUtil.ForceClipping(transform.Find("ScrollRect_Rank_reward").gameObject);
        gameObject_Rank_reward.SetActive(arg);
        if (arg)
        {
            if (canPlaySound) AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            if (text__des != null)
            {
                text__des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1006", false);
            }

            // With an unknown Type, -1 reaches GetObjectDataList, which then clears the list and
            // adds nothing, so the scroll gets an empty list.
            int totalNum = -1;
            switch (Type)
            {
                case 1:
                    totalNum = ClientDateBase.Instance().RankRewardData.ArenaRewardTotalCount;
                    break;

                case 2:
                    totalNum = ClientDateBase.Instance().RankRewardData.LadderRewardTotalCount;
                    break;
            }

            List<object> cache__RankObjDateList = GetObjectDataList(totalNum);
            _uiCommonDynamicScroll.SetUpdateShow(cache__RankObjDateList, "Widget_UI_Arena_Reward_RankItem", 1);
        }
    }

    List<int> numlist = new List<int>();
    private List<object> GetObjectDataList(int totalNum)
    {
        // The list is reused and rebuilt whenever totalNum differs from its current count.
        // For example, 50 gives places 1 to 50.
        if (numlist.Count != totalNum)
        {
            numlist.Clear();
            for (int i = 1; i <= totalNum; i++)
            {
                numlist.Add(i);
            }
        }
        return numlist.ConverDataToObjList();
    }

    //段位
    private void OnDanToggleValueChanged(bool arg)
    {
        gameObject_Dan_reward.SetActive(arg);
        if (arg)
        {
            if (canPlaySound) AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            if (text__des != null)
            {
                text__des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1007", false);
            }

            // Dan rows are created only on the first switch, one per entry of the list stored
            // then; later opens reuse them, so a later list needs at least as many entries as
            // rows, and any extra entries get no row.
            if (uiArenaRewardDanItemList.Count <= 0)
            {
                for (int i = 0; i < cache__arenaRewardInfoList.Count; i++)
                {
                    var item = SingletonGeneric<ResMan>.Instance.AddUI<UI_Common_Reward_DanItem>("Widget_UI_Arena_Reward_DanItem", parenTransform__Dan);
                    uiArenaRewardDanItemList.Add(item);
                }
                GameUtil.ForceClipping(parenTransform__Dan.gameObject);
            }

            for (int i = 0; i < uiArenaRewardDanItemList.Count; i++)
            {
                uiArenaRewardDanItemList[i].OpenWindow(cache__arenaRewardInfoList[i]);
            }
            // A value of 1 scrolls the dan list back to its top each time the tab is shown.
            parenTransform__Dan.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
        }
    }

    /// <summary>
    /// Refills the chest boxes by running the chest handler as if the toggle were switched on,
    /// which also shows the chest panel, updates the text and may play the click sound.
    /// </summary>
    public void RefreshBox()
    {
        OnChestToggleValueChanged(true);
    }


    #region 语言拓展部分
    Text image_Language_TopTitle;

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // A Transform converts to bool by existence, so this is true only in the chest layout.
        bool isLadder = transform.Find("toggle_group/toggle__Chest_reward");
        image_Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        toggle__RankController = toggle__Rank_reward.GetComponent<UIClient__Tool_ToggleController>();
        toggle__DanController = toggle__Dan_reward.GetComponent<UIClient__Tool_ToggleController>();
        // Initial artwork states match OnOpenWindow's choice: rank on without chests, chest on
        // with them, dan off in both.
        toggle__RankController.OnValueChanged(!isLadder);
        toggle__DanController.OnValueChanged(false);
        if (!isLadder) return;
        toggle__ChestController = toggle__Chest_reward.GetComponent<UIClient__Tool_ToggleController>();
        toggle__ChestController.OnValueChanged(true);
    }
    UIClient__Tool_ToggleController toggle__ChestController;
    UIClient__Tool_ToggleController toggle__RankController;
    UIClient__Tool_ToggleController toggle__DanController;

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Null in layouts without the chest toggle, since OnInitLanguageComponent returns before
        // assigning it.
        if (toggle__ChestController != null) { toggle__ChestController.SetLanguageToggleImage__UpdateShow("LadderUI1005", "LadderUI1005"); }
        SetLanguageImage(image_Language_TopTitle, "CommonUI1029", false);
        toggle__RankController.SetLanguageToggleImage__UpdateShow("ArenaUI1005", "ArenaUI1005");
        toggle__DanController.SetLanguageToggleImage__UpdateShow("ArenaUI1006", "ArenaUI1006");
    }

    #endregion
}
