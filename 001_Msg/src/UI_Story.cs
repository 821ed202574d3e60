/*
 * Runs the chapter map screen. It holds a scroll view of chapter entries, a title, a star panel,
 * left and right arrows and a guide finger, plus sweep, chest and fight-node detail panels that
 * are created on first use. The static storyId and nodeid hold the current chapter and node;
 * pushInfo, opening the window and scroll callbacks write them, and other panels read them through
 * StoryId and Nodeid. OnInitWindow caches children, wires clicks and subscribes to box replies,
 * and it must run before OnOpenWindow, which fills the list and jumps to the chapter the finger
 * guide asks for. Each scroll change arrives as a zero-based index, which is turned into a 1-based
 * storyId that refreshes the title, stars, arrows and lock panel. MsgCallBack handles box rewards,
 * and for a hero-piece reward it may first request a compound before showing anything.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UI_Enum;
using DataBaseSpace;
using UI_struct;
using DOTNETCSVForUnity;

//掠夺关卡主界面
public class UI_Story :UI_Behaviour, IGuideIsUiReady
{
    /// <summary>
    /// Detail panels stay null until their Get method first creates them. Reset null-checks them
    /// for that reason.
    /// </summary>
    private UI_Story_Sweep uiStorySweep;
    private UI_Story_Chest uiStoryChest;
    private UI_Story_FightNode uiStoryPupInfo;

    private Text text__story_name;

    private Button button__return;
    private Button button_left;
    private Button button_right;

    private GameObject go_arrow_left;
    private GameObject go_arrow_right;


    /// <summary>
    /// The guide finger is reparented onto whatever target it currently points at.
    /// </summary>
    private RectTransform rectTransform_Finger;

    /// <summary>
    /// This is a 1-based chapter id and starts at 1. Scroll index i corresponds to storyId i + 1.
    /// It is static so that child panels can read it through StoryId.
    /// </summary>
    private static int storyId = 1;
    /// <summary>
    /// Only pushInfo writes this. UI_Story_FightNode uses it to load its event info and node data.
    /// </summary>
    private static int nodeid;

    private ScrollRect m_scrollrect;
    /// <summary>
    /// Holds the chapters handed to the scroll view. CreatItem clears and refills it each time the
    /// window opens.
    /// </summary>
    private List<StorySectionData> showStoryList = new List<StorySectionData>();

    [SerializeField]
    private HMScrollView mHmScrollView;

    private UI_Story_Stars StoryStars;
    private UI_Story_OpenCondition StoryOpenCondition;

    /// <summary>
    /// The chapter and node that FingerGuideController wants shown. They are read when the window
    /// opens.
    /// </summary>
    public int NeedShowNodeId = 0;
    public int NeedShowStoryId = 0;
    public static int StoryId
    {
        get
        {
            return storyId;
        }
    }
    public static int Nodeid
    {
        get
        {
            return nodeid;
        }
    }
    /// <summary>
    /// Call this before opening a child panel that reads StoryId and Nodeid. OnOpenWindow later
    /// overwrites storyId but leaves nodeid as it is.
    /// </summary>
    public static void pushInfo(int _storyId, int _nodeId)
    {
        storyId = _storyId;
        nodeid = _nodeId;
    }

    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }
    /// <summary>
    /// The panel is added under CacheTransform on the first call, and later calls return that same
    /// instance.
    /// </summary>
    public UI_Story_Sweep GetUIStroySweep()
    {
        if (uiStorySweep == null)
        {
            uiStorySweep = SingletonGeneric<ResMan>.Instance.AddUI<UI_Story_Sweep>("UI_Story_Sweep", CacheTransform, false);
        }
        return uiStorySweep;
    }

    public UI_Story_Chest GetUIStroyChest()
    {
        if (uiStoryChest == null)
        {
            uiStoryChest = SingletonGeneric<ResMan>.Instance.AddUI<UI_Story_Chest>("UI_Story_Chest", CacheTransform, false);
        }
        return uiStoryChest;
    }

    public UI_Story_FightNode GetUiStroyFightNode()
    {
        if (uiStoryPupInfo == null)
        {
            uiStoryPupInfo = SingletonGeneric<ResMan>.Instance.AddUI<UI_Story_FightNode>("UI_Story_FightNodeInfo", CacheTransform, false);
        }
        return uiStoryPupInfo;
    }

    /// <summary>
    /// Every Event_HidestoryFingerguide event hides the finger, because passing a null target takes
    /// the hide branch.
    /// </summary>
    private void SotryFingerGuideEvent(object _obj)
    {
        UpdateGuideFingerPosition(null);
    }

    //冻结系统加载开启ui的时机
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // Reports ready only while this object is active and the camera of the effect canvas
        // registered under this type's name is enabled.
        return CacheGameObject.activeSelf && UIManager.Instance.GetUiEffectcanvas(typeof(UI_Story).Name).worldCamera.enabled;
    }

    #region Init

    #region 步骤监听注册

    /// <summary>
    /// Finds the chapter's map item in the scroll view, then the node inside it, and returns that
    /// node's "button__enter" child as a guide target. Returns null when either the chapter item or
    /// the node is not found.
    /// </summary>
    public GameObject CompareStoryBoxId__GuideSystem(int storyId, int node)
    {
        var control = mHmScrollView.GetScrollItem<UI_Story_MapItem>(storyId);
        if (control == null)
        {
            Debug.LogError(string.Format("StoryId--{0}....NodeId--{1}....", storyId, node));
            return null;
        }
        var _item = control.Guidesys_CompareNodeId(node);
        return _item == null ? null : _item.transform.Find("button__enter").gameObject;
    }
    /// <summary>
    /// Uses the same lookup as the method above, but returns the node's "button__item" child
    /// instead.
    /// </summary>
    public GameObject CompareFightBoxId__GuideSystem(int storyId, int node)
    {
        var control = mHmScrollView.GetScrollItem<UI_Story_MapItem>(storyId);
        if (control == null)
        {
            Logger.LogError(string.Format("StoryId--{0}....NodeId--{1}....", storyId, node));
            return null;
        }
        var _item = control.Guidesys_CompareNodeId(node);
        return _item == null ? null : _item.transform.Find("button__item").gameObject;
    }
    #endregion
    /// <summary>
    /// Both registrations use the type name as key, and UI_OnDestroy removes them under the same
    /// key.
    /// </summary>
    protected override void UI_Awake()
    {
        base.UI_Awake();
        //手指步骤监听
        UIEventManager.AddListener(UIDefine.Event_HidestoryFingerguide, SotryFingerGuideEvent);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Story).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        // Detaches the scroll callback that OnInitWindow attached.
        mHmScrollView.actionMoveStart -= this.Update_OnEndDrag_CallBack;
        UIEventManager.RemoveListener(UIDefine.Event_HidestoryFingerguide, SotryFingerGuideEvent);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Story).Name);
    }

    /// <summary>
    /// One handler serves three buttons, and it tells them apart by comparing GameObject
    /// references.
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (go == button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Story>(isJustClose:false);
            return;
        }

        if (go == button_left.gameObject)
        {
            //当前是否是第一关
            if(go_arrow_left.activeSelf)
            {
                // Scroll index is storyId - 1, so the previous chapter sits at storyId - 2. For
                // example, storyId 3 moves to index 1, which is chapter 2. A hidden arrow blocks
                // the move.
                mHmScrollView.MoveToIndex(storyId - 2);
            }
            return;
        }

        if (go == button_right.gameObject)
        {
            if (go_arrow_right.activeSelf)
            {
                // The next chapter's index equals storyId. For example, storyId 3 moves to index
                // 3, which is chapter 4.
                mHmScrollView.MoveToIndex(storyId);
            }
        }
    }

    protected override void OnInitWindow()
    {
        isAutoEnable = false;

        text__story_name = transform.Find("Title/text__story_name").GetComponent<Text>();
        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        StoryStars = transform.Find("Story_Stars").GetComponent<UI_Story_Stars>();
        StoryOpenCondition = transform.Find("OpenCondition").GetComponent<UI_Story_OpenCondition>();

        go_arrow_left = transform.FindChild("Story_Stars/image__arrow_left").gameObject;
        go_arrow_right = transform.FindChild("Story_Stars/image__arrow_right").gameObject;
        button_left = go_arrow_left.GetComponent<Button>();
        button_right = go_arrow_right.GetComponent<Button>();
        rectTransform_Finger = transform.Find("Story_Guide").GetComponent<RectTransform>();

        // Tags the finger animation as Story_Finger and hides the finger until a target is set.
        rectTransform_Finger.GetOrAddComponent<UI_Guide_TweenAnimation>().GuideType = Guide_Type_Enum.Story_Finger;
        rectTransform_Finger.gameObject.SetActive(false);

        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button_left.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button_right.gameObject).onClick = OnClick;

        // Box replies come in through MsgCallBack. The compound reply listener is added only when
        // it is needed.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_STORY_BOX_AWARD, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_STORY_NODE_BOX, this);

        m_scrollrect = mHmScrollView.GetComponent<ScrollRect>();
        // The scroll view reports a new chapter index through actionMoveStart.
        mHmScrollView.actionMoveStart += this.Update_OnEndDrag_CallBack;
    }

    protected override void OnOpenWindow(params object[] objects)
    {

        //重置当前指针位置
        var data = ClientDateBase.Instance().StoryData
           .FingerGuideController.GetNeedShowData();

        NeedShowStoryId = data.Key;
        NeedShowNodeId = data.Value;

        // Only the chapter comes from the guide data here. Reset, CreatItem and the title, star
        // and arrow updates that follow all read this storyId.
        storyId = NeedShowStoryId;
        //节点id表示 storyid对应的节点，1--1000 2--2000;
        Reset();
        CreatItem();
        UpdateStoryStarsShow();
        UpdateShowTextTitle();
        UpdateArrowState();
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, () =>
        {
            // Waits until ActiveUi_Dicrect's callback, then jumps the scroll view to the chapter's
            // zero-based index and asks the guide system to continue.
            mHmScrollView.SkipToIndex(storyId - 1);
            RequestGuideSystem();
            Logic_Main.Instance.CloseTownLoadingIfNeed(ScenceTransferStateEnum.Story);
        });
    }

    protected override void OnCloseWindow(bool arg = true)
    {
        // Clears the scroll data and hides the return button. Reset shows the button again on the
        // next open.
        mHmScrollView.ClearData();
        base.OnCloseWindow(arg);
        button__return.gameObject.SetActive(false);
        //回退上一级主界面的时候，如果正在引导中，则需要请求引导下一级
        ClientDateBase.Instance().StoryData.FingerGuideController.ResetTaskOriginPoint();
    }
    #endregion

    #region Reset

    /// <summary>
    /// Hides any detail panel created so far and the lock-condition panel, and shows the return
    /// button.
    /// </summary>
    private void Reset()
    {
        if (uiStoryChest != null)
        {
            uiStoryChest.gameObject.SetActive(false);
        }
        if (uiStorySweep != null)
        {
            uiStorySweep.gameObject.SetActive(false);
        }
        if (uiStoryPupInfo != null)
        {
            uiStoryPupInfo.gameObject.SetActive(false);
        }
        button__return.gameObject.SetActive(true);
        StoryOpenCondition.gameObject.SetActive(false);
    }
    #endregion

    #region UpdateShow

    //根据storyIndex 创建详细信息
    private void CreatItem()
    {
        showStoryList.Clear(); ;
        List<StorySectionData> list = ClientDateBase.Instance().StoryData.GetPerStoryDateList();
        // Shows chapters up to one past CurrentMaxStory whenever the list is long enough. For
        // example, with 10 chapters and CurrentMaxStory 4, count is 5. With CurrentMaxStory 10 and
        // 10 chapters, count is 10.
        int count = ClientDateBase.Instance().StoryData.CurrentMaxStory + 1 <= list.Count ?
                      ClientDateBase.Instance().StoryData.CurrentMaxStory + 1 : ClientDateBase.Instance().StoryData.CurrentMaxStory;
        for (int i = 0; i < count; i++)
        {
            showStoryList.Add(list[i]);
        }
        mHmScrollView.SetDataList<StorySectionData>(showStoryList);
    }

    private void UpdateStoryStarsShow()
    {
        StoryStars.OpenWindow();
    }
    private void UpdateShowTextTitle()
    {
        // The title text is looked up in the language table using the current chapter's Name key.
        StorySectionData data = ClientDateBase.Instance().StoryData.GetPerStoryData(storyId);
        text__story_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(data.SectioInfo.Name, false, false);
    }

    /// <summary>
    /// Same as UpdateGuideFingerPosition, except the caller decides whether the target is a box. A
    /// null target hides the finger.
    /// </summary>
    void UpdateGuideFingerPosition2(RectTransform target, bool isBox)
    {
        if (target == null)
        {
            rectTransform_Finger.gameObject.SetActive(false);
            return;
        }
        // Zeroing the position and then calling SetParent with worldPositionStays false keeps the
        // zero local position, which places the finger at the target's anchor.
        rectTransform_Finger.anchoredPosition = Vector2.zero;
        rectTransform_Finger.transform.SetParent(target, false);
        if (isBox)
        {
            var m_vector = rectTransform_Finger.anchoredPosition;
            // Box targets lift the finger 45 units, and that position is passed to the box
            // animation state.
            rectTransform_Finger.anchoredPosition = m_vector + new Vector2(0, 45);
            rectTransform_Finger.GetOrAddComponent<UI_Guide_TweenAnimation>().SetBoxGuideState(rectTransform_Finger.anchoredPosition);
        }
        rectTransform_Finger.gameObject.SetActive(true);
        rectTransform_Finger.GetOrAddComponent<UI_Guide_TweenAnimation>().StoryFingerAnimation();
    }
    //根据位置--设置指针位置
    public void UpdateGuideFingerPosition(RectTransform transform)
    {
        var mGuideController = ClientDateBase.Instance().StoryData.FingerGuideController;

        // The finger is also hidden while another guide is running, even if a target is given.
        if (transform == null || GuideMan.isInGuide)
        {
            rectTransform_Finger.gameObject.SetActive(false);
            return;
        }
        rectTransform_Finger.anchoredPosition = Vector2.zero;
        rectTransform_Finger.transform.SetParent(transform, false);
        // The box offset depends on the controller's current finger state, not on the caller.
        if (mGuideController.FingerStateEnum == StoryFingerStateEnum.TaskBox)
        {

            var m_vector = rectTransform_Finger.anchoredPosition;
            rectTransform_Finger.anchoredPosition = m_vector + new Vector2(0, 45);
            rectTransform_Finger.GetOrAddComponent<UI_Guide_TweenAnimation>().SetBoxGuideState(rectTransform_Finger.anchoredPosition);
        }
        rectTransform_Finger.gameObject.SetActive(true);
        rectTransform_Finger.GetOrAddComponent<UI_Guide_TweenAnimation>().StoryFingerAnimation();
    }

    public void DisableGuideFingerPosition()
    {
        rectTransform_Finger.gameObject.SetActive(false);
    }

    private void UpdateUIOpenConditionShow(params object[] objects)
    {
        StoryOpenCondition.OpenWindow(objects);
    }

    private void UpdateArrowState()
    {
        // The left arrow is hidden on chapter 1. The right arrow is hidden on CurrentMaxStory + 1,
        // the last entry CreatItem normally adds. OnClick relies on these states.
        go_arrow_left.SetActive(storyId != 1);
        go_arrow_right.SetActive(storyId != ClientDateBase.Instance().StoryData.CurrentMaxStory + 1);
    }
    /// <summary>
    /// storyID is the scroll view's zero-based index. Nothing happens when it maps to the chapter
    /// already shown.
    /// </summary>
    private void Update_OnEndDrag_CallBack(int storyID)
    {
        int m_storyid = storyID + 1;
        if (storyId == m_storyid)
        {
            return;
        }
        else
        {
            storyId = m_storyid;
            UpdateArrowState();
            UpdateStoryStarsShow();
            UpdateShowTextTitle();

            // The lock panel appears only when the chapter's opening condition is not met, and it
            // receives that chapter's Condition.
            bool isVis = CheckCurrentStoryCanOpen(storyID);
            StoryOpenCondition.CacheGameObject.SetActive(!isVis);
            if (!isVis)
            {
                StorySectionData data = ClientDateBase.Instance().StoryData.GetPerStoryData(m_storyid);
                UpdateUIOpenConditionShow(data.SectioInfo.Condition);
            }
        }
    }

    /// <summary>
    /// Returns true when any one rule holds: Lv with player level at least Value; Stars with total
    /// stars at least Value; Key -1; or TodayStarNums with the previous chapter's
    /// TotalStarNumsHavePassed at least Value. Because &amp;&amp; binds tighter than ||, each key
    /// is paired with its own test.
    /// </summary>
    bool CheckCurrentStoryCanOpen(int storyID)
    {
        int m_storyid = storyID + 1;
        StorySectionData m_data = ClientDateBase.Instance().StoryData.GetPerStoryData(m_storyid);
        // The previous chapter id never goes below 0. Index 0 gives chapter 1, so the previous id
        // is 0.
        int m_needstoryid = m_storyid - 1 <= 0 ? 0 : m_storyid - 1;
        return m_data.SectioInfo.Condition.Key == (int)StoryConditionRequireTarEnum.Lv &&
                  ClientDateBase.Instance().PlayerInfoData.Lv >= m_data.SectioInfo.Condition.Value
                  || m_data.SectioInfo.Condition.Key == (int)StoryConditionRequireTarEnum.Stars
                  && ClientDateBase.Instance().StoryData.TotalStarNums >= m_data.SectioInfo.Condition.Value
                  || m_data.SectioInfo.Condition.Key == -1
                  || m_data.SectioInfo.Condition.Key == (int)StoryConditionRequireTarEnum.TodayStarNums &&
                  ClientDateBase.Instance().StoryData.GetPerStoryData(m_needstoryid).TotalStarNumsHavePassed >= m_data.SectioInfo.Condition.Value;
    }
    #endregion

    #region Net
    public override void MsgCallBack(Packet pack)
    {
        switch (pack.Code)
        {
            case MsgCode.SC_STORY_NODE_BOX:
                {
                    Msg.SC_DuplicateNodeBox msg = pack.ReadProtobuf<Msg.SC_DuplicateNodeBox>();
                    // Refreshes the scroll items so the claimed node box shows its new state.
                    mHmScrollView.RefreshData();
                    if (msg.newItem != null&&msg.newItem.Count>0)
                    {
                        //拦截武魂显示--如果是武魂
                        int itemid = msg.newItem[0].itemDataId;
                        int number = msg.newItem[0].itemNum;
                        var m_itemCVO = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemid);
                        // Only the first new item is checked. If it is hero pieces, there are at
                        // least ComposeNum of them, and the resulting hero is not owned yet, the
                        // screen composes it instead of showing the gains.
                        if (m_itemCVO.ItemType == (int)UIBagTypeEnum.HeroPieces)
                        {
                            if(number >= m_itemCVO.ComposeNum)
                            {
                                if (!ClientDateBase.Instance().HeroData.HaveHero(m_itemCVO.NextID))
                                {
                                    // The listener for the compound reply is added only here, just
                                    // before the request is sent, and removed when the reply comes.
                                    SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ITEM_COMPOUND, this);
                                    BagData bagdata = ClientDateBase.Instance().BagData;
                                    // The compound request is sent with the bag entry's server
                                    // item id, not the table item id, and asks for one compound.
                                    int itemSeverid = bagdata.GetItemInfoByItemItemId(UIBagTypeEnum.HeroPieces, itemid).ItemSeverID;
                                    Session.Send(MsgCode.CS_ITEM_COMPOUND, new Msg.CS_ItemCompound { itemId = itemSeverid, num = 1 });
                                    Session.ShowSmallLoading__WhenSendRequestToSever();
                                    return;
                                }
                            }
                        }

                    }
                    // Reached for every node box reply that did not start a compound.
                    UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(msg.newItem));
                    break;
                }
            case MsgCode.SC_STORY_BOX_AWARD:
                {
                    Msg.SC_DuplicateBoxAward msg = pack.ReadProtobuf<Msg.SC_DuplicateBoxAward>();
                    // Star totals change after a box award, so the star panel is refreshed before
                    // the drops are shown.
                    UpdateStoryStarsShow();
                    UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(msg.dropItem));
					//关闭指针
                    UpdateGuideFingerPosition(null);
                }
                break;

            case MsgCode.SC_ITEM_COMPOUND:
                {
                    Msg.SC_ItemCompound msg = pack.ReadProtobuf<Msg.SC_ItemCompound>();
                    // Removes the compound listener as soon as its reply is read, then opens the
                    // compound panel for the new hero.
                    SingletonGeneric<MsgManager>.Instance.RemoveMsgCallBack(MsgCode.SC_ITEM_COMPOUND);
                    UIManager.Instance.OpenUi<UI_Bag_HeroComPound>(HeroCompoundOrginEnum.UIStory, msg.hero.heroId);
                    break;
                }

            default:
                break;
        }
    }
    #endregion
}
