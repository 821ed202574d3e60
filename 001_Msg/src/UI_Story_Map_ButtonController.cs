/*
 * Drives one battle node on the story map. OnInitWindow caches the child widgets, takes UI_Story
 * from the fifth ancestor and wires the click handlers. OnOpenWindow is called with a story id and
 * a node event id, and fills in the number label, stars, position, chest reward and enable state
 * from client data and the event CSV. Clicking the node records the ids with UI_Story.pushInfo and
 * opens the fight panel. Clicking the chest sends a claim request once enough stars are earned.
 * The node the guide wants shown moves UI_Story's guide finger onto itself and releases it in
 * OnRecycle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class UI_Story_Map_ButtonController : UI_Behaviour
{
    /// <summary>
    /// 按钮进入战斗
    /// </summary>
    private UnityEngine.UI.Button button__enter;
    /// <summary>
    /// 按钮进入战斗
    /// </summary>
    private UnityEngine.UI.Image image_flag;
    /// <summary>
    /// button点击控制
    /// </summary>
    private Tool_UIButtonController toolUiButtonController;
    /// <summary>
    /// 节点数量文本
    /// </summary>
    private UnityEngine.UI.Text text__point_num;
    /// <summary>
    /// 星星
    /// </summary>
    private UnityEngine.UI.Image[] image__allstatsArrary;

    private GameObject[] starGameObjectArrary; 

    private UI_Story uiStory;

    private Image image__card;

    private Button button__reward;
    private Image image__item_icon;
    private Text text__item_num;

    private int Index;

    [SerializeField]
    private int storyId;
    /// <summary>
    /// UI最上层的节点ID
    /// </summary>
    [SerializeField]
    private int storyNodeId;
    private bool hasGuideFinger = false;
    public int StoryNodeId
    {
        get
        {
            return storyNodeId;
        }
    }


    public void SetIndex(int index)
    {
        Index = index;
    }

    /// <summary>
    /// Holds the star count last drawn, so SetStarsBright skips redrawing when the count is
    /// unchanged. -1 means nothing has been drawn yet.
    /// </summary>
    int lastNumber = -1;

    protected override void OnInitWindow()
    {
        button__enter = transform.Find("button__enter").GetComponent<Button>();
        image_flag = button__enter.GetComponent<Image>();
        image__card = transform.Find("image__card").GetComponent<Image>();
        text__point_num = transform.Find("button__enter/text__point_num").GetComponent<Text>();
        image__allstatsArrary = transform.Find("Grid_Stars").GetComponentsInChildren<Image>(true);

        starGameObjectArrary = new GameObject[3];
        starGameObjectArrary[0] = transform.Find("Grid_Stars/Star1").gameObject;
        starGameObjectArrary[1] = transform.Find("Grid_Stars/Star2").gameObject;
        starGameObjectArrary[2] = transform.Find("Grid_Stars/Star3").gameObject;

        // This relies on the exact hierarchy depth: the fifth ancestor must carry UI_Story, which
        // the clicks and the guide finger use.
        uiStory = transform.parent.parent.parent.parent.parent.GetComponent<UI_Story>();

        button__reward = transform.Find("button__item").GetComponent<Button>();
        image__item_icon = button__reward.transform.Find("image__item_icon").GetComponent<Image>();
        text__item_num = button__reward.transform.Find("text__item_num").GetComponent<Text>();
        UGUI_EventListener.Get(button__reward.gameObject).onClick = OnBoxButtonClick;
        toolUiButtonController = new Tool_UIButtonController();
        button__enter.GetOrAddComponent<shieldDragOperation>();
        image__item_icon.GetOrAddComponent<shieldDragOperation>();

        UGUI_EventListener.Get(button__enter.gameObject).onClick = OnCLick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {

        // objects[0] is the story id and objects[1] is the node's event id. Both must be boxed
        // ints for the casts to succeed.
        storyId = (int)objects[0];
        storyNodeId = (int)objects[1];
        var sectionData = ClientDateBase.Instance().StoryData.GetPerStoryData(storyId);
        var eventInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(storyNodeId);

        var nodeData = ClientDateBase.Instance().StoryData.GetPerStoryNodeData(storyId, storyNodeId);

        // The card marker shows only on a node that has at least one star and is flagged for a
        // card award.
        image__card.gameObject.SetActive(nodeData.StarNums > 0&& nodeData.IfCardAward);

        text__point_num.text = (Index + 1).ToString();
        SetStarsBright(nodeData.StarNums);

        // eventInfo.Point indexes the section's position list. That pair's Key and Value become
        // the x and y of the anchored position.
        CacheTransform.anchoredPosition = new Vector2(sectionData.SectioInfo.Vector2List[eventInfo.Point].Key, sectionData.SectioInfo.Vector2List[eventInfo.Point].Value);

        TryUpdateRewardInfo(nodeData, eventInfo);

        toolUiButtonController.Register(button__enter);
        // 默认是禁用状态，获得星星或可进入时开启可战斗状态。
        toolUiButtonController.Set__IsEnable(nodeData.StarNums > 0 || nodeData.CanEnter);

        //新手引导范围查找
        var fingerguidecontroller = ClientDateBase.Instance().StoryData.FingerGuideController;
        // The finger is placed only in these four guide states, and only for the node UI_Story
        // asks to show whose enter button is enabled. Every other case clears hasGuideFinger, so
        // OnRecycle will not clear a finger this node does not own.
        if (fingerguidecontroller.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.TaskNode
            || fingerguidecontroller.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.TaskStory
            || fingerguidecontroller.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.None
            || fingerguidecontroller.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.JumpUi)
        {
            if (storyId == uiStory.NeedShowStoryId && (eventInfo.Id) == uiStory.NeedShowNodeId && button__enter.enabled)
            {
                uiStory.UpdateGuideFingerPosition(CacheTransform);
                //记录id的位置，用时候释放。
                hasGuideFinger = true;
            }
            else
            {
                hasGuideFinger = false;
            }
        }
        else
        {
            hasGuideFinger = false;
        }

    }

    /// <summary>
    /// The finger is reset only when this node placed it, so recycling other nodes leaves it in
    /// place.
    /// </summary>
    public void OnRecycle()
    {
        if (hasGuideFinger && uiStory != null)
        {
            hasGuideFinger = false;
            uiStory.UpdateGuideFingerPosition(null);
        }
    }

    void OnCLick(GameObject go)
    {
        if (go == button__enter.gameObject)
        {
            if (!button__enter.enabled)
            {
                return;
            }
            // The selected story and node are recorded before the fight panel opens. The panel is
            // moved to last sibling so it draws above the map.
            UI_Story.pushInfo(storyId, storyNodeId);

            var ui = uiStory.GetUiStroyFightNode();
            ui.transform.SetAsLastSibling();
            ui.OpenWindow();
        }
    }

    void OnBoxButtonClick(GameObject go)
    {
        if (go == button__reward.gameObject && button__reward.enabled)
        {
            var nodeData = ClientDateBase.Instance().StoryData.GetPerStoryNodeData(storyId, storyNodeId);

            var eventInfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryEventInfo(storyNodeId);
            // StarReward[0] is the star threshold. With a threshold of 2, a node with 3 stars
            // sends the claim, while a node with 1 star shows the Story1019 tip.
            var conditionNum = nodeData.StarNums >= eventInfo.StarReward[0];

            //请求领取奖励
            if (conditionNum)
            {
                // The request carries only the node id. The message code is passed as a short.
                var _serverMsgId = 1619;
                var msg = new Msg.CS_DuplicateNodeBox();
                msg.nodeId = storyNodeId;
                Session.Send((short)_serverMsgId,msg);
            }
            else
            {
                ErrorDialog.ShowTips_Language("Story1019");
            }
        }
    }

    private void TryUpdateRewardInfo(DataBaseSpace.StoryNodeData nodeData, C_StoryEventInfo eventInfo)
    {
        // StarReward holds the threshold, item id and item count in slots 0 to 2. A threshold of
        // -1 means the node has no chest.
        bool hasItems = eventInfo.StarReward[0] != -1;
        button__reward.gameObject.SetActive(hasItems);
        if (hasItems)
        {
            var itemInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(eventInfo.StarReward[1]);
            UI_Behaviour_Helper.GetItemInfo__Sprite(itemInfo, image__item_icon);
            text__item_num.text = eventInfo.StarReward[2].ToString();

            //chest 状态 只有当宝箱领取时
            button__reward.gameObject.SetActive(!nodeData.HasBoxRecieved);
        }
        // The enter button's sprite is StoryPoint/2 for a node with a chest and StoryPoint/1
        // otherwise.
        int state = hasItems ? 2 : 1;//存储宝箱的状态
        image_flag.sprite = SingletonGeneric<ResMan>.Instance.LoadSprite("StoryPoint/" + state);
    }

    /// <summary>
    /// The first six images under Grid_Stars are treated as pairs: even index is dim, odd index is
    /// lit. Every pair is first reset to dim, then the first number pairs are switched to lit. For
    /// example, number 2 shows images 1 and 3, hides 0 and 2, and leaves 4 dim. Values of 3 or more
    /// light all three.
    /// </summary>
    private void SetStarsBright(int number)
    {
        if (lastNumber == number)
        {
            return;
        }

        //先全部隐藏星星
        for (var i = 0; i < 6; i++)
        {
            if (i % 2 != 0)
            {
                image__allstatsArrary[i].gameObject.SetActive(false);
            }
            else
            {
                image__allstatsArrary[i].gameObject.SetActive(true);
            }
        }

        var index = 0;
        for (int i = 0; i < 6; i++)
        {
            if (index >= number)
                break;

            if (i % 2 != 0)
            {
                image__allstatsArrary[i].gameObject.SetActive(true);
                image__allstatsArrary[i - 1].gameObject.SetActive(false);
                index++;
            }
        }
        lastNumber = number;
    }
}
