/*
 * Shows a popup for one battle node: title, attempts left, spirit cost, rewards, both teams, star
 * rating, and the sweep and challenge buttons. It reads the selection from UI_Story.StoryId and
 * Nodeid, so pushInfo must set them before OpenWindow. The parent UI_Story is taken from the
 * transform parent and is used to open the sweep panel. OnOpenWindow reloads the node data and
 * refreshes every section, and the click handlers then check that cached data.
 */
using ProtoBuf;
using System.Linq;
using UI_Enum;
using UI_struct;
using UnityEngine;
using UnityEngine.UI;


//掠夺--关卡挑战：展示基本信息
public class UI_Story_FightNode : UI_Behaviour_Language, IGuideIsUiReady
{
    /// <summary>
    /// Taken from transform.parent in OnInitWindow, so this panel must sit directly under UI_Story,
    /// as GetUiStroyFightNode arranges.
    /// </summary>
    private UI_Story uiStory;

    private Text text__title;
    private Text text__times;
    private Text text__spirit;
    [SerializeField]
    private HMUIGroup btn_Group;
    private UI_Story_FightNode_HeroIcon[] playerFightNodeHeroIcons;
    private UI_Story_FightNode_HeroIcon[] enemyFightNodeHeroIcons;
    [SerializeField]
    private FightForceIcon playerFightForce;
    [SerializeField]
    private FightForceIcon enemyFightForce;
    private ItemIcon[] rewardItemICon;

    /// <summary>
    /// Each star has two images: index 0 is the dim one and index 1 is the bright one.
    /// UpdatePerStar toggles them.
    /// </summary>
    private Image[] image_star1_Arrary;
    private Image[] image_star2_Arrary;
    private Image[] image_star3_Arrary;
    /// <summary>
    /// These controllers decide whether the sweep buttons respond. UpdateButtonState enables them
    /// only while attempts remain.
    /// </summary>
    private Tool_UIButtonController buttonController_sweepOne;
    private Tool_UIButtonController buttonController_sweepFive;
    /// <summary>
    /// Cached in OnOpenWindow. Btn_Sweep and Btn_Challenge check its StarNums and LeftTimes.
    /// </summary>
    DataBaseSpace.StoryNodeData storyNodeData;

    #region Init
    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registers this panel with the guide readiness system under its type name, and
        // UI_OnDestroy removes it.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Story_FightNode).Name, this);
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Story_FightNode).Name);
    }
    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        uiStory = transform.parent.GetComponent<UI_Story>();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();
        text__times = transform.Find("Story_Info/Info/text__times").GetComponent<Text>();
        text__spirit = transform.Find("Story_Info/Info/text__spirit").GetComponent<Text>();
        btn_Group.OnClick = Onclick;
        rewardItemICon = transform.Find("Story_Info/Info/Reward").GetComponentsInChildren<ItemIcon>(true);
        image_star1_Arrary = transform.Find("Story_Info/Info/Grid_Stars/Star1").GetComponentsInChildren<Image>(true);
        image_star2_Arrary = transform.Find("Story_Info/Info/Grid_Stars/Star2").GetComponentsInChildren<Image>(true);
        image_star3_Arrary = transform.Find("Story_Info/Info/Grid_Stars/Star3").GetComponentsInChildren<Image>(true);
        buttonController_sweepOne = new Tool_UIButtonController();
        buttonController_sweepFive = new Tool_UIButtonController();

        buttonController_sweepOne.Register(btn_Group.GetUI("button__sweep_one").GetComponent<Button>());
        // The button named "button__sweep_ten" is tied to sweepFive, and Onclick sweeps 5 times
        // for it.
        buttonController_sweepFive.Register(btn_Group.GetUI("button__sweep_ten").GetComponent<Button>());

        playerFightNodeHeroIcons = transform.Find("Story_Info/ChallengeInfo/OwnTeam/Grid_HeroList").GetComponentsInChildren<UI_Story_FightNode_HeroIcon>(true);
        enemyFightNodeHeroIcons = transform.Find("Story_Info/ChallengeInfo/MonsterTeam/Grid_HeroList").GetComponentsInChildren<UI_Story_FightNode_HeroIcon>(true);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The event info is keyed by node id alone, and several sections below reuse it.
        C_StoryEventInfo eventInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(UI_Story.Nodeid);

        storyNodeData = ClientDateBase.Instance().StoryData.GetPerStoryNodeData(UI_Story.StoryId, UI_Story.Nodeid);
        UpdateNodeBasicInfo(eventInfo);
        UpdateNodeRewardInfo();
        UpdatePlayerInfo();
        UpdateEnemyInfo(eventInfo);
        UpdateStarBrightState(storyNodeData.StarNums);
        UpdateButtonState();
        RequestGuideSystem();
    }
    #endregion


    #region OnClick
    /// <summary>
    /// A sweep needs the chapter-sweep function to be open, which shows a tip otherwise, and 3
    /// stars on the node. The sweep panel is then moved to the top of its siblings before it opens
    /// with the given count.
    /// </summary>
    private void Btn_Sweep(int times)
    {
        if (!FunctionOpenUtil.CheckFunctionCanOpen(FunctionOpenUtil.open_ChapterSweep, showTips: true))
            return;
        //进入扫荡界面
        if (storyNodeData.StarNums < 3)
        {
            ErrorDialog.ShowTips_Language("Story1018");
            return;
        }
        uiStory.GetUIStroySweep().transform.SetAsLastSibling();
        uiStory.GetUIStroySweep().OpenWindow(times);
    }

    private void Btn_Challenge()
    {
        //次数消耗完毕
        if (storyNodeData.LeftTimes <= 0)
        {
            ErrorDialog.ShowTips_Language("ErrorDes1044");
            return;
        }

        //战斗前同步当前星级
        SingletonGeneric<FightContextVO>.Instance.storyStarNum = storyNodeData.StarNums;
        //通知服务器增加战斗次数
        Session.Send(MsgCode.CS_STORY_FIGHT, new Msg.CS_DuplicateFight
        {
            sectionId = UI_Story.StoryId,
            nodeId = UI_Story.Nodeid,
        });
        // The fight request above is sent either way. Only when strength covers SpiritNeed does
        // the client also save the fight context and mark Story as the scene to return to.
        var eventInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(UI_Story.Nodeid);
        if (ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue((int)DataBaseSpace.CurrencyEnum.Strength) >= eventInfo.SpiritNeed)
        {
            //保留现场并战斗
            ClientDateBase.Instance().StoryData.UpdateFightData(UI_Story.StoryId, UI_Story.Nodeid);
            ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.Story;
        }
        //由服务器通知升级数据并播放战斗Ani-结束之后回调到战斗成功
    }

    /// <summary>
    /// Clicks are told apart by button name. Sweep clicks are ignored while their controller is
    /// disabled.
    /// </summary>
    private void Onclick(GameObject btn, object arg2)
    {
        if (btn.name == "button__close")
        {
            CloseWindow(true);
            return;
        }
        if (btn.name == "button__challenge")
        {
            //Battle--1v1战斗
            Btn_Challenge();
            return;
        }

        if (btn.name == "button__sweep_one")
        {
            if (!buttonController_sweepOne.IsEnable()) return;
            Btn_Sweep(1);
            return;
        }

        if (btn.name == "button__sweep_ten")
        {
            if (!buttonController_sweepFive.IsEnable()) return;
            Btn_Sweep(5);
            return;
        }
    }
    #endregion


    #region UpdateShow


    private void UpdateNodeBasicInfo(C_StoryEventInfo eventInfo)
    {
        // Fills in the text placeholders. For example, 2 attempts left out of 5 turns %1 into "2"
        // and %2 into "5".
        text__times.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1002", false, false)
                            .Replace("%1", storyNodeData.LeftTimes.ToString())
                            .Replace("%2", eventInfo.Challegetime.ToString());
        text__title.text = UI_Behaviour_Helper.GetStoryNameByStoryEventInfo(eventInfo.Id);
        text__spirit.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1001", false, false).Replace("%1", eventInfo.SpiritNeed.ToString());
    }

    private void UpdateNodeRewardInfo()
    {
        C_StoryEventInfo eventInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(UI_Story.Nodeid);
        // Icons beyond the number of drops are hidden first, and then the first DropShow.Count
        // icons are filled.
        for (int i = eventInfo.DropShow.Count; i < rewardItemICon.Length; i++)
        {
            rewardItemICon[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < eventInfo.DropShow.Count; i++)
        {
            // Each icon receives the item id paired with -1.
            rewardItemICon[i].SetData(new int[] { eventInfo.DropShow[i], -1 });
        }
    }

    private void UpdatePlayerInfo()
    {
        var playersInfo = ClientDateBase.Instance().TeamData.GetTeamArrary__HeroList();
        // There is one icon per team slot, and an empty slot gets -1, which hides that icon.
        for (int i = 0; i < playersInfo.Count; i++)
        {
            if (playersInfo[i] != null)
            {
                playerFightNodeHeroIcons[i].OpenWindow(playersInfo[i].Id, false);
            }
            else
            {
                playerFightNodeHeroIcons[i].OpenWindow(-1);
            }
        }
        // The power figure shown is HeroData.InstancePower, not a total computed from the icons.
        playerFightForce.SetData(ClientDateBase.Instance().HeroData.InstancePower);
    }

    private void UpdateEnemyInfo(C_StoryEventInfo eventInfo)
    {
        enemyFightForce.SetData(eventInfo.Force);

        FightMapCVO fightMapGrid = SingletonGeneric<ResMan>.Instance.LoadCSV_FightMapById(eventInfo.IncidentId);
        var monsterGrid = fightMapGrid.monstergrid;
        // There are six enemy slots. monstergrid keys are 1-based slots, so key 1 fills slot 0,
        // and slots with no entry are hidden.
        for (int i = 0; i < 6; i++)
        {
            if (monsterGrid.Exists(map => map.Key - 1 == i))
            {
                // When several entries share a slot, the first one is used.
                var _map = monsterGrid.Where(map => (map.Key - 1 == i)).ToList()[0];
                int monsterid = _map.Value;
                enemyFightNodeHeroIcons[i].OpenWindow(monsterid, true);
            }
            else
            {
                enemyFightNodeHeroIcons[i].OpenWindow(-1);
            }
        }
    }
    /// <summary>
    /// 级数显示
    /// </summary>
    /// <param name="number"></param>
    private void UpdateStarBrightState(int number)
    {
        // Star counts outside 0 to 3 leave the star images unchanged.
        switch (number)
        {
            case 0:
                {
                    UpdatePerStar(image_star1_Arrary, false);
                    UpdatePerStar(image_star2_Arrary, false);
                    UpdatePerStar(image_star3_Arrary, false);
                }
                break;
            case 1:
                {
                    UpdatePerStar(image_star1_Arrary, true);
                    UpdatePerStar(image_star2_Arrary, false);
                    UpdatePerStar(image_star3_Arrary, false);
                }
                break;
            case 2:
                {
                    UpdatePerStar(image_star1_Arrary, true);
                    UpdatePerStar(image_star2_Arrary, true);
                    UpdatePerStar(image_star3_Arrary, false);
                }
                break;
            case 3:
                {
                    UpdatePerStar(image_star1_Arrary, true);
                    UpdatePerStar(image_star2_Arrary, true);
                    UpdatePerStar(image_star3_Arrary, true);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Bright turns off the dim image at index 0 and turns on index 1; not bright does the
    /// opposite.
    /// </summary>
    private void UpdatePerStar(Image[] images, bool isBright)
    {
        images[0].gameObject.SetActive(!isBright);
        images[1].gameObject.SetActive(isBright);
    }

    private void UpdateButtonState()
    {
        // Reads the node data again rather than using the cached storyNodeData. Both sweep
        // controllers follow whether LeftTimes is above 0.
        DataBaseSpace.StoryNodeData perNodedata = ClientDateBase.Instance().StoryData.GetPerStoryNodeData(UI_Story.StoryId, UI_Story.Nodeid);
        bool isEnable = perNodedata.LeftTimes > 0;
        buttonController_sweepOne.Set__IsEnable(isEnable);
        buttonController_sweepFive.Set__IsEnable(isEnable);
    }
    #endregion
    public bool IsGuideSystemReady(string name)
    {
        // Ready whenever this panel's object is active.
        return CacheGameObject.activeSelf;
    }
}
