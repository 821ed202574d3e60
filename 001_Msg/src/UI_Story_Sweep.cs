/*
 * Sweep panel for a story node. Its buttons send CS_STORY_SWEEP for one sweep or up to ten. Each
 * batch of results comes back through StoryData.SweepEvent, and reward widgets are created
 * asynchronously when more are needed. The results are then revealed one at a time:
 * UpdateShowSweep plays the first, and Update scrolls to each later one and plays its animation.
 * Buttons stay disabled during playback until EndSweep. totalNeedShow and currentShowIndex add up
 * across batches until Close resets them.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;
using DataBaseSpace;

public class UI_Story_Sweep : UI_Behaviour_Language
{
    private Button button__one;
    private Button button__five;
    private Button button__close;

    private GameObject gameObject__SweepDes;
    private GameObject gameObject__Reward;
    private ScrollRect m_scrollrect;
	private UI_Story_SweepScrollRect m_sweepScrollRect;
    private UI_Story_SweepReward[] uiStorySweepRewardArrary;
    private UI_Story uiStory;

    /// <summary>
    /// Total results received since the panel was last closed; currentShowIndex is the next result
    /// to animate.
    /// </summary>
    private int totalNeedShow;
    private int currentShowIndex;
    private float targetPosition;
    private bool canDrag;
    private float animationTime;

    private Tool_UIButtonController toolUiButtonController_one = new Tool_UIButtonController();
    private Tool_UIButtonController toolUiButtonController_five = new Tool_UIButtonController();
    private float speed = 5f;

    //语言组件
    private Text text_language_sweep;
    private Text text_language_button_one;
    private Text text_language_button_five;
    private Text Text__sweep_des;

    protected override void UI_Awake()
    {
        base.UI_Awake();
        ClientDateBase.Instance().StoryData.SweepEvent.AddListener(OnSweepCallBack);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientDateBase.Instance().StoryData.SweepEvent.RemoveListener(OnSweepCallBack);
    }

	// 打开ui界面区分扫荡1次还是10次.
	protected override void OnOpenWindow(params object[] objects)
	{
		gameObject__Reward.SetActive(false);
		SetButtonState(true);
		if(objects!=null && objects.Length>0){
			int i=(int)objects[0];
			// objects[0] of 1 or less clicks the single sweep, and anything higher clicks the
			// multi-sweep, one frame after opening.
			DelayHelper.AfterFrameDo(1,()=>{
				OnClick(i<=1?button__one.gameObject:button__five.gameObject);
			});
		}
	}

    private void OnSweepCallBack(List<BatchNode> data)
    {
        // Example: 3 widgets exist and 5 results arrive, so widgets 3 and 4 are created. Only the
        // last one's load callback refetches the widget array and calls UpdateShowSweep. With
        // enough widgets already, UpdateShowSweep runs at once.
        totalNeedShow += data.Count;
        bool hasCallBack = false;
        for (int i = uiStorySweepRewardArrary.Length; i < totalNeedShow; ++i)
        {
            if (i == totalNeedShow - 1)
            {
                hasCallBack = true;
                SingletonGeneric<ResMan>.Instance.AddUIAsync("Widget_UI_Story_SweepReward", m_scrollrect.content, go =>
                {
                    uiStorySweepRewardArrary = transform.Find("Reward/ScrollRect_Reward/Grid_Reward").GetComponentsInChildren<UI_Story_SweepReward>(true);
                    UpdateShowSweep(data);
                });
            }
            else
            {
                SingletonGeneric<ResMan>.Instance.AddUIAsync("Widget_UI_Story_SweepReward", m_scrollrect.content, (System.Action<GameObject>)null);
            }
        }
		if (!hasCallBack) {
			UpdateShowSweep (data);
		}
    }

    private void UpdateShowSweep(List<BatchNode> data)
    {
        //隐藏多的item
        for (int i = totalNeedShow; i < uiStorySweepRewardArrary.Length; ++i)
        {
            uiStorySweepRewardArrary[i].gameObject.SetActive(false);
        }
        //显示item
        int index = 0;
        // data is indexed from 0, so the new batch fills widgets from currentShowIndex upward.
        for (int i = currentShowIndex; i < totalNeedShow; ++i)
        {
            uiStorySweepRewardArrary[i].OpenWindow(data[index], i);
            index++;
        }
        SetButtonState(false);
        m_sweepScrollRect.MaxTarget = totalNeedShow - 1;
        // The scroll position is one step per result. With 5 results each step is 0.25, so index 1
        // sits at 0.25.
        m_scrollrect.horizontalNormalizedPosition = 1f/(totalNeedShow-1) * currentShowIndex;
        m_scrollrect.GetComponent<Image>().raycastTarget = false;
        //播放动画
        float playAnimationTime = 0;
        System.Action endAnimation = null;
        // The first result animates at once. A single result ends the sweep after its animation,
        // and several results hand over to Update through canDrag after a 0.1 s pause.
        if (currentShowIndex == 0)
        {
            playAnimationTime = uiStorySweepRewardArrary[0].ShowAnimation();
            currentShowIndex++;
            if (totalNeedShow == 1)
            {
                endAnimation = EndSweep;
            }
        }
        if (totalNeedShow > 1)
        {
            endAnimation = () => canDrag = true;
            playAnimationTime += 0.1f;
        }
        targetPosition = 1f / (totalNeedShow - 1) * currentShowIndex;
        DelayHelper.DelayDo(playAnimationTime, endAnimation);
        gameObject__Reward.SetActive(true);
        //UpdateFightCount
        uiStory.GetUiStroyFightNode().OpenWindow();
    }

    protected override void OnInitWindow()
    {
        button__one = transform.Find("SweepConsume/Sweep_one/button__one").GetComponent<Button>();
        button__five = transform.Find("SweepConsume/Sweep_five/button__five").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        gameObject__Reward = transform.Find("Reward").gameObject;
        m_scrollrect = transform.Find("Reward/ScrollRect_Reward").GetComponent<ScrollRect>();
		m_sweepScrollRect = m_scrollrect.GetOrAddComponent<UI_Story_SweepScrollRect>();
        uiStorySweepRewardArrary = transform.Find("Reward/ScrollRect_Reward/Grid_Reward").GetComponentsInChildren<UI_Story_SweepReward>(true);

        UGUI_EventListener.Get(button__one.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__five.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        uiStory =transform.parent.GetComponent<UI_Story>();
        toolUiButtonController_one.Register(button__one);
        toolUiButtonController_five.Register(button__five);
    }

    void Update()
    {
		if (canDrag) {
			// Eases toward targetPosition. Once within 0.001 it plays the next result's animation
			// and waits the animation time plus 0.2 s. It then moves the target one step forward
			// while the target is below 0.9, and ends the sweep once the position passes 0.98.
			m_scrollrect.horizontalNormalizedPosition = Mathf.Lerp (m_scrollrect.horizontalNormalizedPosition, targetPosition, Time.deltaTime * speed);
			if (Mathf.Abs (m_scrollrect.horizontalNormalizedPosition - targetPosition) <= 0.001f) {
				canDrag = false;
				if (currentShowIndex < uiStorySweepRewardArrary.Length) {
					animationTime = uiStorySweepRewardArrary [currentShowIndex].ShowAnimation ();
				}
				currentShowIndex++;
				DelayHelper.DelayDo (animationTime + 0.2f, () => {
					// With 5 results the targets go 0.25, 0.5, 0.75, 1.0. At 1.0 no further step
					// is taken, and the position above 0.98 triggers EndSweep.
					if (targetPosition < 0.9f) {
						targetPosition += 1f / (totalNeedShow - 1);
						canDrag = true;
					}
					if (m_scrollrect.horizontalNormalizedPosition > 0.98f) {
						EndSweep ();
					}
				});
			}
		}
    }

    private void EndSweep()
    {
        m_scrollrect.GetComponent<Image>().raycastTarget = true;
        SetButtonState(true);
        button__close.enabled = true;
    }

    private void SetButtonState(bool canEnable)
    {
        // Enabled state depends on the node's remaining sweeps; during playback both sweep buttons
        // and close are disabled.
        if (canEnable)
        {
            StoryNodeData data = ClientDateBase.Instance().StoryData.GetPerStoryNodeData(UI_Story.StoryId, UI_Story.Nodeid);
            bool hasTime = data.LeftTimes > 0;
            toolUiButtonController_one.Set__IsEnable(hasTime);
            toolUiButtonController_five.Set__IsEnable(hasTime);
            button__close.enabled = true;
        }
        else
        {
            toolUiButtonController_five.SetDisable();
            toolUiButtonController_one.SetDisable();
            button__close.enabled = false;
        }
    }

    private void OnClick(GameObject go)
    {
        if (go == button__one.gameObject)
        {
            if (!button__one.enabled){ return; }
			CS_BatchNode sendData=new CS_BatchNode();
			sendData.count=1;
			sendData.nodeId=UI_Story.Nodeid;
			sendData.sectionId=UI_Story.StoryId;
            Session.Send(MsgCode.CS_STORY_SWEEP, sendData);
			
        }
        else if (go == button__five.gameObject)
        {// 最大可以连续10次
            if (!button__five.enabled){ return; }
            StoryNodeData data = ClientDateBase.Instance().StoryData.GetPerStoryNodeData(UI_Story.StoryId, UI_Story.Nodeid);
            // Sends at most 10 sweeps; with 7 left it sends 7.
            int count = data.LeftTimes >= 10 ? 10 : data.LeftTimes;
			CS_BatchNode sendData=new CS_BatchNode();
			sendData.count=count;
			sendData.nodeId=UI_Story.Nodeid;
			sendData.sectionId=UI_Story.StoryId;
			Session.Send(MsgCode.CS_STORY_SWEEP, sendData);
        }
        else if (go == button__close.gameObject)
        {
            if (!button__close.enabled){ return; }
            Close();
        }
    }

    /// <summary>
    /// Resets the scroll and counters so the next opening starts from result 0; totalNeedShow is
    /// cleared after CloseWindow.
    /// </summary>
    private void Close()
    {
        m_scrollrect.horizontalNormalizedPosition = 0;
        targetPosition = 0;
        currentShowIndex = 0;
        animationTime = 0;
        CloseWindow();
        totalNeedShow = 0;
    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        text_language_sweep = transform.Find("Title/text__title").GetComponent<Text>();
        text_language_button_one = transform.Find("SweepConsume/Sweep_one/button__one/text__one").GetComponent<Text>();
        text_language_button_five = transform.Find("SweepConsume/Sweep_five/button__five/text__five").GetComponent<Text>();
    }

    protected override  void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text_language_sweep, "StoryUI1004");
        SetLanguageImage(text_language_button_five, "StoryUI1009");
        SetLanguageImage(text_language_button_one, "StoryUI1008");
    }

    /// <summary>
    /// Logs each sweep's coin, experience and drop count, then every dropped item's ids and amount.
    /// </summary>
    void TestDebug(List<BatchNode> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            Debug.LogWarning(string.Format("这是第{0}次扫荡,货币的值是{1},玩家的经验获得是{2},一共扫荡到的道具有{3}个", i, data[i].coin, data[i].roleExp, data[i].dropItem.Count));
            for (int j = 0; j < data[i].dropItem.Count; j++)
            {
                Debug.LogWarning(string.Format("掉落的第{0}个道具ID {1} 服务器ID {2} 数量 {3}", j, data[i].dropItem[j].itemDataId, data[i].dropItem[j].itemId, data[i].dropItem[j].itemNum));
            }
        }
    }
}
