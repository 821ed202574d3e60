/*
 * Star summary panel of the story screen, plus the chest buttons on it. UI_Story_Stars reads the
 * current section from UI_Story.StoryId and shows earned over default stars along with the overall
 * total. It gives each box controller a box id from the section's HasBoxOpenList in order, sets
 * each box open or closed, opens every controller, and turns the guide finger off if it targets a
 * box not listed here. Each UI_Story_Stars_BoxController loads its box config by id and shows the
 * star requirement. It shakes a claimable closed box every 3.5 seconds. On click it either sends a
 * claim request or opens the chest panel through UI_Story.
 */
using DataBaseSpace;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Story_Stars : UI_Behaviour_Language
{
    /// <summary>
    /// 总星数
    /// </summary>
    private UnityEngine.UI.Text text__star_totalnum;
    private UnityEngine.UI.Text text_totalStar;
    /// <summary>
    /// 当前章节星数
    /// </summary>
    private UnityEngine.UI.Text text__star_num;
    private UnityEngine.UI.Text text_current;

    private UI_Story_Stars_BoxController[] uiStoryStarsBoxControllerArrary;

    private UI_Story uiStory;   

    protected override void OnInitWindow()
    {
        // The direct parent must carry UI_Story, which is used later to check and clear the guide
        // finger.
        uiStory = transform.parent.GetComponent<UI_Story>();
        text__star_totalnum = transform.Find("text__star_totalnum").GetComponent<Text>();
        text__star_num = transform.Find("text__star_num").GetComponent<Text>();
        uiStoryStarsBoxControllerArrary = transform.Find("Grid_Star_Box").GetComponentsInChildren<UI_Story_Stars_BoxController>(true);

    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        var _sectionData =  ClientDateBase.Instance().StoryData.GetPerStoryData(UI_Story.StoryId);
        // Shown as earned over default, for example 7/9.
        text__star_num.text = _sectionData.TotalStarNumsHavePassed + "/" +_sectionData.DefaultStarNums;
        text__star_totalnum.text = ClientDateBase.Instance().StoryData.TotalStarNums.ToString();

        // Ids are assigned before the state pass and OpenWindow, because boxInfo loads its config
        // by that id. Controllers past the list's count keep whatever id they already had.
        for (int i = 0; i < _sectionData.HasBoxOpenList.Count; i++)
        {
            uiStoryStarsBoxControllerArrary[i].SetIndex( _sectionData.HasBoxOpenList[i].Id);
        }
        UpdateBoxState__IsOpen(_sectionData);

        for (int i = 0; i < uiStoryStarsBoxControllerArrary.Length; i++)
        {
            uiStoryStarsBoxControllerArrary[i].OpenWindow();
        }

        UpdateGuideFingerState__WhenScrollScreen();

    }
    /// <summary>
    /// 刷新宝箱完成状态
    /// </summary>
    /// <param name="data"></param>
    private void UpdateBoxState__IsOpen(DataBaseSpace.StorySectionData data)
    {
        // Each controller is matched to the list entry with the same box id. A controller with no
        // match keeps its current button state.
        for (int i = 0; i < uiStoryStarsBoxControllerArrary.Length; i++)
        {
            for (int j = 0; j < data.HasBoxOpenList.Count ; j++)
            {
                if (uiStoryStarsBoxControllerArrary[i].boxInfo.Id == data.HasBoxOpenList[j].Id)
                {
                    if (data.HasBoxOpenList[j].IsOpened)
                    {
                        uiStoryStarsBoxControllerArrary[i].SetState_Open();
                    }
                    else
                    {
                        uiStoryStarsBoxControllerArrary[i].SetState_Close();
                    }
                    break;
                }
            }
        }
    }


    /// <summary>
    /// This applies only in the TaskBox guide state. If no controller shows the box the guide
    /// targets, the finger is turned off so it is not left pointing at a box this panel does not
    /// show.
    /// </summary>
    private void UpdateGuideFingerState__WhenScrollScreen()
    {
        if (ClientDateBase.Instance().StoryData.FingerGuideController.FingerStateEnum == StoryFingerStateEnum.TaskBox)
        {
            bool iswillhold = false;
            for (int i = 0; i < uiStoryStarsBoxControllerArrary.Length; i++)
            {
                if (uiStoryStarsBoxControllerArrary[i].boxInfo.Id == uiStory.NeedShowNodeId)
                {
                    iswillhold = true;
                    break;
                }
            }
            //需要和得到的值一致
            if (!iswillhold)
            {
                uiStory.DisableGuideFingerPosition();
            }
        }
    }


   
    /// <summary>
    /// The title texts are found here and filled with StoryUI1001 and StoryUI1002 on every language
    /// refresh.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text_totalStar = transform.Find("text__star_totalnum_title").GetComponent<Text>();
        text_current = transform.Find("text__star_num_title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text_totalStar,"StoryUI1001");
        SetLanguageImage(text_current,"StoryUI1002");
    }

}

/// <summary>
/// 星星宝箱控制类
/// </summary>
public class UI_Story_Stars_BoxController : UI_Behaviour
{
    /// <summary>
    /// 打开宝箱按钮
    /// </summary>
    private UnityEngine.UI.Button button__starbox_closed;
    /// <summary>
    /// 关闭宝箱按钮
    /// </summary>
    private UnityEngine.UI.Button button__starbox_open;
    /// <summary>
    /// 完成的所需要的达成星星数
    /// </summary>
    private UnityEngine.UI.Text text__star_num;
    /// <summary>
    /// 抖动
    /// </summary>
    private DG.Tweening.Tween tween;
    /// <summary>
    /// 是否初始化
    /// </summary>
    private bool isInvoke;
    private C_StoryBoxInfo _boxinfo;
    private UI_Story uiStory;
    private int boxid;
    /// <summary>
    /// 奖励
    /// </summary>
    public C_StoryBoxInfo boxInfo
    {
        // The box config is reloaded from the CSV on every read, so the result follows the current
        // boxid.
        get
        {
            _boxinfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryBoxInfo(boxid);
            return _boxinfo;
        }
    }

    protected override void OnInitWindow()
    {
        button__starbox_open = transform.Find("button__starbox_open").GetComponent<Button>();
        button__starbox_closed = transform.Find("button__starbox_closed").GetComponent<Button>();
        text__star_num = transform.Find("text__star_num").GetComponent<Text>();

        // The shake is built once with auto-kill off, so it can be replayed and rewound. It lasts
        // 0.2 s with 100 degrees on z, vibrato 40 and randomness 90, repeats 5 loops, and starts
        // paused.
        tween = button__starbox_closed.GetComponent<RectTransform>().DOShakeRotation(0.2f,new Vector3(0,0,100), 40, 90).SetAutoKill(false).SetLoops(5).Pause();
        
        UGUI_EventListener.Get(button__starbox_closed.gameObject).onClick = OnCLick;
        UGUI_EventListener.Get(button__starbox_open.gameObject).onClick = OnCLick;

        // The great-grandparent must carry UI_Story, which is used for the chest panel and the
        // guide finger.
        uiStory = transform.parent.parent.parent.GetComponent<UI_Story>();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
		//刷新界面
		var _sectionData = ClientDateBase.Instance().StoryData.GetPerStoryData(UI_Story.StoryId);

        var _boxinfo = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryBoxInfo(boxid);
        text__star_num.text = _boxinfo.Star.ToString();

        //抖动动画
        if (button__starbox_closed.enabled && _sectionData.TotalStarNumsHavePassed >= _boxinfo.Star)
        {
            if (!isInvoke)
            {
                InvokeRepeating("ShakeTheItem", 0f, 3.5f);
                isInvoke = true;
            }
        }
        else
        {
            if (isInvoke)
            {
                CancelInvoke("ShakeTheItem");
                isInvoke = false;
            }
        }

        // During the TaskBox guide, the box whose id the guide wants moves the finger onto itself.
        if (ClientDateBase.Instance().StoryData.FingerGuideController.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.TaskBox)
        {
            if (_boxinfo.Id == uiStory.NeedShowNodeId)
            {
                uiStory.UpdateGuideFingerPosition(CacheTransform);
            }
        }

    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        base.UI_OnDisable();
        // When the box is hidden, the repeating shake stops and the tween is rewound to its rest
        // rotation.
        if (isInvoke)
        {
            CancelInvoke("ShakeTheItem");
            tween.Rewind();
            isInvoke = false;
        }
    }

    /// <summary>
    /// Plays the shake, then schedules a rewind with a 2.5 s delay, which is shorter than the 3.5 s
    /// repeat interval.
    /// </summary>
    void ShakeTheItem()
    {
        tween.PlayForward();

        DelayHelper.DelayDo(2.5f, () => tween.Rewind());
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="arg0"></param>
    void OnCLick(GameObject arg0)
    {
        // For an opened box, the chest panel opens with true. For a closed box, the box id is sent
        // as a claim when the stars suffice; otherwise the chest panel opens with false. In
        // TaskBox state, both branches clear the guide finger first.
        if (arg0 == button__starbox_open.gameObject)
        {
            if (ClientDateBase.Instance().StoryData.FingerGuideController.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.TaskBox)
            {
                uiStory.DisableGuideFingerPosition();
            }
            uiStory.GetUIStroyChest().transform.SetAsLastSibling();
            uiStory.GetUIStroyChest().OpenWindow(boxInfo,true);
        }
        else if (arg0 == button__starbox_closed.gameObject)
        {
            if (ClientDateBase.Instance().StoryData.FingerGuideController.FingerStateEnum == DataBaseSpace.StoryFingerStateEnum.TaskBox)
            {
                uiStory.DisableGuideFingerPosition();
            }
            var _sectionData = ClientDateBase.Instance().StoryData.GetPerStoryData(UI_Story.StoryId);
            if (_sectionData.TotalStarNumsHavePassed >= boxInfo.Star)
            {
                var _code = 1620;

                Msg.CS_DuplicateBoxAward _msg = new Msg.CS_DuplicateBoxAward();
                _msg.boxId = boxInfo.Id;
                Session.Send((short)_code, _msg);
            }
            else
            {
                uiStory.GetUIStroyChest().transform.SetAsLastSibling();
                uiStory.GetUIStroyChest().OpenWindow(boxInfo,false);
            }
        }
    }

    /// <summary>
    /// Shows exactly one of the two buttons and also toggles their Button components.
    /// OnOpenWindow's shake check reads the closed button's enabled flag.
    /// </summary>
    private void SetButtonState(bool isOpen)
    {
        OnInitWindow();
        button__starbox_closed.gameObject.SetActive(!isOpen);
        button__starbox_closed.enabled = !isOpen;

        button__starbox_open.gameObject.SetActive(isOpen);
        button__starbox_open.enabled = isOpen;
    }

    public void SetState_Open()
    {
        SetButtonState(true);
    }

    public void SetState_Close()
    {
        SetButtonState(false);
    }

    public void SetIndex(int index)
    {
        boxid = index;
    }

}
