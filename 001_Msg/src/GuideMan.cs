using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Msg;
using ProtoBuf;
using DataTable;
using DG.Tweening;

public class GuideMan : SingletonGeneric<GuideMan> {

    const int GD_constPosition  = 1;
    const int GD_Itemid         = 2;
    const int GD_Heroid         = 3;

    const int GD_NewFunctionPup                 = 5;
    const int GD_PlotTalking                    = 6;
    const int GD_TeamPostion                    = 7;
    const int GD_FindNpc                        = 8;

    const int GD_BattleNpc                      = 10;
    const int GD_BattleNewTurn                  = 11;

    const int GD_NewGuide                       = 12;
    const int GD_PlayMusic                      = 13;
    const int GD_ScenceLoading                  = 14;
    const int GD_GuideProgress                  = 15;

    const int GD_HeroRune                       = 16;

    const int GD_GetItem                        = 18;
    const int GD_FindMonster                    = 19;
    const int GD_Story                          = 20;
    const int GD_BatteHall                      = 21;
    const int GD_TaskGuide                      = 22;

    const int GD_ChangeName                     = 23;
    const int GD_PassType                       = 24;
    const int GD_StoryFightBox                  = 25;
    const int GD_LeaveBattle                    = 26;
    const int GD_MainTask                       = 27;//主线任务
    const int GD_waitPlotTalking                = 28;




    /// <summary>
    /// Values of a row's UI column. is_ui_ready maps most of them to a panel type name or to a
    /// static readiness flag. A few are also compared directly elsewhere, such as
    /// Guide_BattleSettle_win and Guide_UI_Team.
    /// </summary>
    public const string Guide_UI_Main           = "UI_Main";
    public const string Guide_GetItems          = "GetItems";
    public const string Guide_UI_Team           = "UI_Team";
    public const string Guide_UI_Setting        = "UI_Setting";
    public const string Guide_UI_Bag            = "UI_Bag";
    public const string Guide_UI_Hero           = "UI_Hero";
    public const string Guide_UI_Trial          = "UI_Trial";
    public const string Guide_UI_Ladder         = "UI_Ladder";
    public const string Guide_UI_Army           = "UI_Army";
    public const string Guide_UI_UI_HeroRecruit = "UI_HeroRecruit";
    public const string Guide_UI_Arena          = "UI_Arena";
    public const string Guide_UI_Arena_ChooseOpponent = "ChooseOpponent";
    public const string Guide_BattleSettle_win  = "BattleSettle_win";
    public const string Guide_UI_Bag_HeroCompound     = "UI_Bag_HeroCompound";
    public const string Guide_UI_BattleHall           = "UI_BattleHall";
    public const string Guide_UI_Task_Guide           = "UI_Task_Guide";
    public const string Guide_UI_Task_Main           = "UI_Task_Main";
    public const string Guide_UI_GemThomas          = "UI_GemThomas";
    public const string Guide_UI_Hero_HeroInfo  = "UI_Hero_HeroInfo";
    public const string Guide_UI_Hero_HeroProperty  = "UI_Hero_HeroProperty";
    public const string Guide_UI_Hero_EquipInfo  = "UI_Hero_EquipInfo";
    public const string Guide_UI_Hero_HeroEquip  = "UI_Hero_HeroEquip";
    public const string Guide_UI_Hero_RisingStar= "UI_Hero_RisingStar";
    public const string Guide_UI_Hero_Upgrade   = "UI_Hero_Upgrade";
    public const string Guide_UI_Hero_SkillInfo = "UI_SkillLevelup_SkillInfo";
    public const string Guide_UI_Hero_RuneList  = "RuneList";
    public const string Guide_UI_Hero_RuneInlay = "RuneInlay";
    public const string Guide_UI_Hero_GemInlay  = "UI_Hero_GemInlay";
    public const string Guide_UI_Hero_HeroFunctionButton = "UI_Hero_HeroFunctionButton";
    public const string Guide_UI_WelfareHall    = "UI_WelfareHall";
    public const string Guide_UI_Shop           = "UI_Shop";
    public const string Guide_UI_VIP            = "UI_VIP";
    public const string Guide_UI_Story          = "UI_Story";
    public const string Guide_UI_Story_FightNodeInfo = "UI_Story_FightNodeInfo";
    public const string Guide_UI_Story_Story_BoxReward = "UI_Story_Chest";
    public const string Guide_UI_Story_FightNode_BoxReward = "Story_Chest";
    /// <summary>
    /// Its value differs from the literal "UI_Battlefield" that is_ui_ready handles separately.
    /// This key is checked through the readiness system, whereas the literal key falls back to
    /// GameObject.Find.
    /// </summary>
    public const string Guide_UI_BattleField     = "UI_Battlefield1";
    public const string Guide_Battle_SkillToggleList      = "SkillToggleList";

    /// <summary>
    /// Stays true until a step whose MountType is not GD_PassType passes through
    /// CheckGuideCondition. While it is true, GD_PassType steps run instead of being skipped. Reset
    /// sets it back to true.
    /// </summary>
    private bool isJustLogin=true;

    /// <summary>
    /// Static so other classes can read it. CheckGuideCondition sets it when the current step row
    /// is found and clears it when there is no guide or the guide has ended. Click listeners ignore
    /// clicks while it is false.
    /// </summary>
    public static bool isInGuide = false;
	
    /// <summary>
    /// The guide overlay canvas and its CanvasGuide component are loaded together by
    /// Load_canvas_guide. A null _canvasGuide means loading is still needed.
    /// </summary>
    private CanvasGuide _canvasGuide;
    private Canvas      _guideSystemCanvas;
    /// <summary>
    /// The single reusable UI_Guide hint widget. Load_Reset_UiGuide creates it on first use and
    /// moves it under whichever target the current step highlights.
    /// </summary>
    GameObject go_uiguide;
    UI_Guide   _uiguide;
    /// <summary>
    /// Dim overlays cloned by AddUiMask. TryClearMask destroys them all when a step is clicked
    /// through.
    /// </summary>
    private List<GameObject> maskcacheList = new List<GameObject>();
    /// <summary>
    /// Loads the guide canvas once and parks the UI_Guide widget, hidden, under it, so later steps
    /// only need to reparent and show it.
    /// </summary>
    public void Init ()
    {
        if (NeedLoadCanvasGuide())
        {
            Load_canvas_guide();
		}
        Load_Reset_UiGuide(false, _guideSystemCanvas.transform);
    }

    private bool NeedLoadCanvasGuide()
    {
        return _canvasGuide == null;
    }

    /// <summary>
    /// Loads the canvas synchronously and attaches CanvasGuide if the prefab lacks it.
    /// CanvasGuide.Init runs before any mask or center-state call reaches it.
    /// </summary>
    private void Load_canvas_guide()
    {
        _guideSystemCanvas = ResMan.Instance.LoadCanvasGuide_Sync("Canvas_Guide");
        _canvasGuide = _guideSystemCanvas.gameObject.GetOrAddComponent<CanvasGuide>();

        _canvasGuide.Init();
    }
	




    private bool _isUiNeedReqGuideWhenReady;

    #region 指引事件

    /// <summary>
    /// Every GuideCanvas_ wrapper below does nothing unless the canvas exists and a step row is
    /// loaded. They are therefore no-ops before the first accepted step and after info is cleared.
    /// </summary>
    bool CheckeGuideCanvas()
    {
        return _canvasGuide != null && info != null;
    }
    void GuideCanvas_SetCenterState(bool arg)
    {
        if (!CheckeGuideCanvas()) return;

        _canvasGuide.SetGuideCanvasCenterState(arg);

    }

    void GuideCanvas_ReEnable()
    {
        if (!CheckeGuideCanvas()) return;

        _canvasGuide.ReEnableCanvase();
    }

    void GuideCanvas_SetMaskPosition(RectTransform target)
    {
        if (!CheckeGuideCanvas()) return;

        _canvasGuide.SetMaskPosition(target);
    }

    void GuideCanvas_SetStartMask()
    {
        if (!CheckeGuideCanvas()) return;

        _canvasGuide.SetStartMaskColor(info);
    }

    /// <summary>
    /// Applies the row's end colour, then turns the center state on only when EndMask is 0 or more.
    /// A row with EndMask -1 ends with the center state off.
    /// </summary>
    public void GuideCanvas_SetEndMask()
    {
        if (!CheckeGuideCanvas()) return;

        _canvasGuide.SetEndTaskColor(info);
        GuideCanvas_SetCenterState(info.EndMask>=0);
    }

    /// <summary>
    /// Detaches the UI_Guide widget from the previous step's target and parks it, hidden, on the
    /// guide canvas, keeping its world position. CanvasGuide then clears the rest.
    /// </summary>
    void GuideCanvas_Clean()
    {
        if (!CheckeGuideCanvas()) return;

        if (go_uiguide != null)
        {
            go_uiguide.SetActive(false);
            go_uiguide.SetParent(_canvasGuide.transform, true);
        }

        _canvasGuide.Clean();
    }

    /// <summary>
    /// End-of-step cleanup used before advancing: clear the overlay, then apply the finished row's
    /// end mask.
    /// </summary>
    void Clean_guide_canvas()
    {
        GuideCanvas_Clean();
        GuideCanvas_SetEndMask();
    }

    #endregion

    #region UI_Guide


    /// <summary>
    /// Only rows with a TextPos of 0 or more pass hint text on; a negative TextPos skips
    /// UpdateShow.
    /// </summary>
    void UiGuide_UpdateShow()
    {
        if (_uiguide == null || info == null)
        {
            return;
        }
        if (info.TextPos >= 0)
        {
            _uiguide.UpdateShow(info.TextPos, info.TextValue);
        }
    }

    /// <summary>
    /// Creates the widget on the first call only. On every call it resets the transform and
    /// visibility, moves the widget under parent and calls Refresh.
    /// </summary>
    void Load_Reset_UiGuide(bool enable, Transform parent)
    {
        if (go_uiguide == null)
        {
            go_uiguide = ResMan.Instance.LoadUI(typeof(UI_Guide).Name, false, true);
            _uiguide=go_uiguide.GetOrAddComponent<UI_Guide>();
        }
        go_uiguide.transform.localPosition = Vector3.zero;
        go_uiguide.transform.rotation = Quaternion.identity;
        go_uiguide.transform.localScale = Vector3.one;

        go_uiguide.gameObject.SetActive(enable);

        // worldPositionStays is false, so the zero local position set above puts the widget at the
        // parent's pivot rather than where it was.
        go_uiguide.transform.SetParent(parent, false);
        _uiguide.Refresh();
    }

    void Disable_ui_guide()
    {
        if (go_uiguide != null)
        {
            go_uiguide.name = typeof(UI_Guide).Name;
            go_uiguide.SetActive(false);
        }
    }
    #endregion
	#region 数据表查询
	GuideInfo info;
	
	/// <summary>
	/// Step and guide id start at -1, meaning no guide. The Update methods, UpdateToNextStep and
	/// ResetData send them to the server together through SaveProgress.
	/// </summary>
	long _step = -1;
	long step
	{
		get{ return _step; }
	}
	
	long _guide_id = -1;
	long guide_id
	{
		get{ return _guide_id; }
	}
	/// <summary>
	/// Sends progress only on a real change. LoadGuide with the current id therefore sends nothing,
	/// even though it has already set _step to 1.
	/// </summary>
	void UpdateGuideId(int value)
	{
		if(_guide_id != value)
		{
			_guide_id = value;
			SaveProgressAuto();
		}
	}
	void UpdateStep(int val)
	{
		if (_step != val)
		{
			_step = val;
			SaveProgressAuto();
		}
	}

	/// <summary>
	/// Has no upper bound. Stepping past the last row is how a guide ends, because
	/// CheckGuideCondition then finds no row.
	/// </summary>
	void UpdateToNextStep()
	{
		_step ++;
		SaveProgressAuto();
	}
	/// <summary>
	/// Sends -1 * 1000 + (-1) = -1001. SetRawProgress(-1001) decodes that back to guide -1, step
	/// -1, because C# division and remainder truncate toward zero.
	/// </summary>
	void ResetData()
	{
		_guide_id = -1;
		_step = -1;
		SaveProgressAuto();
	}
	
	/// <summary>
	/// Restores server progress encoded as guideId * 1000 + step; for example, 12003 gives guide
	/// 12, step 3. The decoded step is then checked against the table: a missing row clears
	/// progress, a resumable row restarts at step 1, and otherwise the guide is fast-forwarded to
	/// its last row if that row is a GD_NewGuide jump.
	/// </summary>
	public void SetRawProgress(long progress)
	{
		_guide_id = progress / 1000;
		_step = progress % 1000;
		// Decoding assigns the fields without sending them. A negative guide id means no guide is
		// active, so nothing is checked.
		if (guide_id < 0) return;
		
		//检查进度是否合法
		var info = GetInfoByStep(step);
		if (info == null)
		{//进度已经不存在，属于废弃进度
			ResetData();
		}
		else
		{//进度合法，发生了快速完成引导的事件
			if (step > 0)
			{//重置进度并发送差异数据至服务器确认
				if (info.Invertible)
				{//该进度为等待操作步骤，允许继续操作，所以记录进度（进度不从0开始）
					UpdateStep(1);
				}
				else
				{//该进度不允许继续操作，重置进度并确认自动完成
					// Walks every row of this guide to find the highest step number. Starting from
					// 1 keeps the result at least 1 when the list is empty or all steps are lower.
					var all_guides = SingletonGeneric<LoaderManager>.Instance.GetTable<GuideCTable>().GetDataListByGuideId(guide_id);
					
					long current_max_complete_step = 1;
					for (int i = 0; i < all_guides.Count; i++)
					{
						GuideInfo t_info = all_guides[i];//设置目标的最大完成
						if (t_info.Step > current_max_complete_step)
						{
							current_max_complete_step = t_info.Step;
						}
						// GD_GuideProgress rows may queue the reward request during this scan; see
						// CheckTodo15_Offline_QuickComplete.
						if (t_info.MountType == GD_GuideProgress)
						{//判断Id为多少时结束
							CheckTodo15_Offline_QuickComplete(t_info);
						}
					}

					var max_step_info = GetInfoByStep(current_max_complete_step);
					if (max_step_info != null)
					{
						if (max_step_info.MountType == GD_NewGuide)
						{//记录当前Step
							// Assigned directly, so this position is not sent to the server here.
							_step = current_max_complete_step;
						}
						else
						{
							//遍历完成也无法找到 GD_NewGuide 停止
							ResetData();
						}
					}
				}
			}
		}
	}
	
	void SaveProgressAuto()
	{
		SaveProgress (guide_id, _step);
	}

	/// <summary>
	/// Packs both values as guideId * 1000 + stepId (guide 12, step 3 gives 12003) and sends them
	/// as CS_UpdateGuildId under message id 343. A step of 1000 or more would spill into the
	/// guide-id part.
	/// </summary>
	void SaveProgress(long guideId, long stepId)
	{
		long newGuideId = guideId *1000 + stepId;
		short prots=343;
		CS_UpdateGuildId msg = new CS_UpdateGuildId();
		msg.guildId=newGuideId;
		Session.Send(prots, msg);
	}
	#endregion

	#region 指引逻辑
	/// <summary>
	/// Asks GuideCTable for the row of this step within the current _guide_id; a result of -1
	/// yields null. Each call builds a new GuideInfo, so two lookups of the same step never return
	/// the same reference.
	/// </summary>
	GuideInfo GetInfoByStep(long value)
	{
		int num = SingletonGeneric<LoaderManager>.Instance.GetTable<GuideCTable>().GetInfoByStep(guide_id, value);
		if (num != -1)
		{
			GuideInfo info = new GuideInfo();
			info.SetInfo(num);
			return info;
		}
		return null;
	}

	public void CheckGuide_OpenUI()
	{
        DelayHelper.AfterFrameDo(1, () => { Todo(); });
	}

    /// <summary>
    /// Starts the guide attached to the current guide task only when no guide is active and the
    /// task has a positive GuideID, is not over and has not had its reward received. Returns true
    /// only when it started one.
    /// </summary>
    public bool CheckGuide_GotNewTask()
    {
		var guide_task = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo();
        if (guide_task == null)
            return false;
        if (guide_id == -1 && step == -1)
        {
            if (guide_task.GuideID > 0 && guide_task.IsGuideOver == false && guide_task.Taskschedule_Enum!=TaskInfo.TaskscheduleEnum.HaveRecieved)
            {
                LoadGuide(guide_task.GuideID);
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Set to true when CheckGuide_Levelup starts a guide.
    /// </summary>
    public static bool HasLevelUpGuide;
    /// <summary>
    /// Uses the first GuideOpenCTable entry for the new level. With no entry it falls back to the
    /// scene check. With one, it replaces any running guide, logging an error if one was active.
    /// </summary>
    public void CheckGuide_Levelup(int current_lv)
    {
        var list=SingletonGeneric<LoaderManager>.Instance.GetTable<GuideOpenCTable>().GetDataListByCamp_Lv(current_lv);
        if (list == null || list.Count == 0)
        {
            CheckGuide_NewScene();
            return;
        }
        int guideId = list[0].GuideId;
        if (guide_id != -1)
        {
            Debug.LogError("！！！新手引导冲突！！！当前正在执行引导：" + guide_id + ", 同时又遇到等级触发引导：" + guideId);
        }
        HasLevelUpGuide = true;
        LoadGuide(guideId);
    }

	#endregion

	void TodoNextStep()
	{
		UpdateToNextStep();
		Todo();
	}

	/// <summary>
	/// Runs the current step. Once CheckGuideCondition accepts it, the start mask is applied and
	/// the center state is cleared unless the row is GD_NewGuide or GD_GetItem; then the handler
	/// for the MountType runs.
	/// </summary>
	void Todo()
	{
		// Players at level 50 or above get no guide steps at all, and the stored progress is left
		// unchanged.
		if (ClientDateBase.Instance().PlayerInfoData.Lv >= 50)
			return;
		if (!CheckGuideCondition())
			return;
		if (NeedLoadCanvasGuide())
		{
			Load_canvas_guide();
		}
		GuideCanvas_SetStartMask();
		if (info.MountType != GD_NewGuide && info.MountType != GD_GetItem)
		{
			GuideCanvas_SetCenterState(false);
		}
		Logic_Main.Ui_main.UpdateStoryButtonState();

		// GD_GetItem and GD_LeaveBattle do nothing here, and GD_BattleNewTurn and GD_ScenceLoading
		// call empty handlers. Those steps wait for TryCheckGuide_GetItems, TryheckLeaveBattle,
		// BattleCheckGuide and CheckTodo14_SceneLoaded respectively. GD_waitPlotTalking has no
		// case and waits for PlotTalkingGuideDone.
		switch (info.MountType)
		{
			case GD_NewFunctionPup:
				todo_5(info);
				break;
			case GD_PlotTalking:
				todo_6(info);
				break;
			case GD_FindNpc:
				todo_8();
				break;
			case GD_NewGuide:
				todo_12(info);
				break;
			case GD_PlayMusic:
				todo_13(info);
				break;
			case GD_ScenceLoading:
				todo_14(info);
				break;
			case GD_GuideProgress:
				todo_15(info);
				break;
			case GD_FindMonster:
				todo_19();
				break;
			case GD_GetItem:
				break;
			case GD_LeaveBattle:
				break;
			case GD_BattleNewTurn:
				todo_11();
				break;
			case GD_BattleNpc:
				todo_10();
				break;
			// Passes straight on, because CheckGuideCondition has already held this step back
			// until UI_Setting.IsDoneChangeNameGuideSystem is true.
			case GD_ChangeName:
				TodoNextStep();
				break;
			// Every widget-pointing type shares one handler; codes outside this list fall through
			// with no action.
			default:
				if (info.MountType == GD_constPosition || info.MountType == GD_Itemid || info.MountType == GD_Heroid || info.MountType == GD_TeamPostion
				    || info.MountType == GD_HeroRune || info.MountType == GD_Story || info.MountType == GD_BatteHall || info.MountType == GD_TaskGuide
				    || info.MountType == GD_PassType || info.MountType == GD_StoryFightBox || info.MountType == GD_MainTask)
				{
					todo_1_2_3_7_16_20_21_22_24_25(info);
				}
				break;
		}
	}
	
	/// <summary>
	/// Loads info for the current step and decides whether it may run now. Returning false leaves
	/// the step pending. Some branches also advance, end or re-save the guide as a side effect.
	/// </summary>
	bool CheckGuideCondition()
	{
		if (!MainGame.Instance.CurrentStage.IsStageLoaded)
		{//加载中不触发引导
			return false;
		}
		// -1/-1 is the idle state; clearing the flags stops UIs from requesting another check.
		if (guide_id == -1 && step == -1)
		{
			_isUiNeedReqGuideWhenReady = false;
			GuideMan.isInGuide = false;
			return false;
		}
		
		info = GetInfoByStep(_step);
		// No row for this step ends the guide. The linked guide task is marked done, its progress
		// is sent with 1000 added under message id 2645, and progress returns to -1/-1.
		if (info == null)
		{
			//检查任务
			if (ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo() != null)
			{
				ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo().GuideIsDone();
				short prots=2645;
				CS_QuestClientProgress msg = new CS_QuestClientProgress();
				msg.questId = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo().ID;
				msg.progress = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo().Progress + 1000;
				Session.Send(prots, msg);
			}
			ResetData();
			_isUiNeedReqGuideWhenReady = false;
			GuideMan.isInGuide = false;
			return false;
		}
		else
		{
			GuideMan.isInGuide = true;
		}
		
		// An empty or -1 Scene value runs in any scene. Otherwise the step waits until that scene
		// is the loaded level.
		if (info.Scene != string.Empty && info.Scene!="-1"&& Application.loadedLevelName != info.Scene)
		{
			return false;
		}

		// A GD_PassType step runs only while isJustLogin is still true; after that it is skipped
		// by advancing at once. Any other step type clears isJustLogin, so every later pass step
		// is skipped.
		if(info.MountType== GD_PassType)
        {//登陆阶段无视操作
            if (isJustLogin)
            {
              
            }
            else
            {
                TodoNextStep();
                return false;
            }

		}
        else
        {
            isJustLogin = false;
        }

        // An empty or -1 UI value needs no panel. Otherwise __is_ui_ready decides, and while it
        // returns false the step waits, usually for a RequestGuideSystem call.
        if (info.UI != string.Empty && info.UI!= "-1"&& !__is_ui_ready(info))
        {
            if (info.UI == Guide_BattleSettle_win)
            {// Battle某步骤需要特殊处理
                // Only the value sent to the server moves back one step (guideId * 1000 + step -
                // 1); the local _step is unchanged.
                SaveProgress(guide_id, step - 1);
            }
            return false;
        }
        //检查判定是否给策划做的Bug
        if (info.MountType == GD_ChangeName && !UI_Setting.IsDoneChangeNameGuideSystem)
            return false;

        //声音播放
        if (info.Sound!=string.Empty&&info.Sound != "-1")
        {
            // The row's sound plays, at the main camera position, each time the step passes these
            // checks. A failed load is only logged.
            SingletonGeneric<LoaderManager>.Instance.LoadAudioClip(info.Sound, (o) =>
            {
                AudioClip clip = o as AudioClip;
                if (clip != null)
                {
                    AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
                }
                else
                {
                    Debug.LogError("声音文件不存在：" + info.Sound);
                }
            },CacheType.Always);

        }
        //故事指引
        if(info.MountType==GD_Story|| info.MountType==GD_StoryFightBox|| info.UI == Guide_UI_Story_Story_BoxReward|| info.UI == Guide_UI_Story|| info.UI== Guide_UI_Story_FightNode_BoxReward)
        {
            // Story-related steps switch the story finger hint into guide mode and hide the
            // regular finger guide.
            DataBaseSpace.StoryData storyData = ClientDateBase.Instance().StoryData;
            storyData.FingerGuideController.UpdateStoryFingerState(DataBaseSpace.StoryFingerStateEnum.Guide);

            UIEventManager.DispatchEvent(UIDefine.Event_HidestoryFingerguide,null);
        }
        return true;
	}

    //依附控件
    private GameObject FindDependentWidget(int mountType,string mountValue, string entendvalue)
    {
        // Finds or builds the widget a step points at. Fixed-position types look up a scene object
        // by name. Id-based types ask the open panel for the matching element and attach a guide
        // prefab under it through LoadWidget, returning that prefab. Returns null when the panel
        // lookup gives null or the type has no branch.
        GameObject dependent_ui = null;

        if (mountType == GD_constPosition || mountType == GD_PassType)
        {//给定固定位置
            dependent_ui = GameObject.Find(mountValue);
        }
        else if (mountType == GD_Itemid)
        {//给定道具Id
            UI_Bag ui_bag = UIManager.Instance.GetUi<UI_Bag>() as UI_Bag;
            if (ui_bag != null)
            {
                var toggle = ui_bag.GetToggleByItemId(int.Parse(mountValue));
                dependent_ui = LoadWidget("Guide_Item", toggle.transform);
            }
        }
        else if (info.MountType == GD_TeamPostion)
        {
            
            // This branch tests the field info rather than the mountType argument. It returns the
            // team element itself, with no prefab attached.
            UI_Team uiTeam = UIManager.Instance.GetUi<UI_Team>() as UI_Team;
            if (uiTeam != null)
            {
                int id = int.Parse(info.MountValue);
                dependent_ui = uiTeam.GetRecttransfromById(id);
            }
        }
        else if (mountType == GD_Heroid)
        {//给定英雄Id
            UI_Hero ui_hero = UIManager.Instance.GetUi<UI_Hero>() as UI_Hero;
            if (ui_hero != null)
            {
                GameObject toggle = ui_hero.GetToggleByHeroId__GuideSystem(int.Parse(mountValue));
                // Destroys any Guide_Hero left directly under the guide canvas by an earlier step
                // before a new one is created.
                var child_item = _guideSystemCanvas.transform.Find("Guide_Hero");
                if (child_item != null)
                {
                    Object.Destroy(child_item.gameObject);
                }
                dependent_ui = LoadWidget("Guide_Hero", toggle.transform);
            }
        }
        else if (mountType == GD_HeroRune)
        {
            GameObject uiRuneList = GameObject.Find("UI_Rune_InlayPanel");
            if (uiRuneList != null)
            {
                Button btn = uiRuneList.GetComponent<UI_Rune_InlayPanel>().GetToggleById(int.Parse(mountValue));
                dependent_ui = LoadWidget("Guide_Rune", btn.transform);
            }
        }
        else if (mountType == GD_Story)
        {
            UI_Story uiStory = UIManager.Instance.GetUi<UI_Story>() as UI_Story;
            if (uiStory != null)
            {
                // MountValue becomes a zero-based index by subtracting 1, and ExtendValue is
                // passed as the second id; for example, "3" and "2" ask for (2, 2).
                GameObject clon = uiStory.GetComponent<UI_Story>().CompareStoryBoxId__GuideSystem(int.Parse(mountValue) - 1, int.Parse(entendvalue));
                dependent_ui = LoadWidget("Guide_Story", clon.transform);
            }
        }
        else if (mountType == GD_BatteHall)
        {
            UI_BattleHall uiBattleHall = UIManager.Instance.GetUi<UI_BattleHall>() as UI_BattleHall;
            if (uiBattleHall != null)
            {
                Button btn = uiBattleHall.GetComponent<UI_BattleHall>().GuideSystem_GetButtonByIndex(int.Parse(mountValue));
                dependent_ui = LoadWidget("Guide_Item", btn.transform);
            }
        }
        else if (mountType == GD_StoryFightBox)
        {
            UI_Story uiStory = UIManager.Instance.GetUi<UI_Story>() as UI_Story;
            if (uiStory != null)
            {
                GameObject clon = uiStory.CompareFightBoxId__GuideSystem(int.Parse(mountValue) - 1, int.Parse(entendvalue));
                dependent_ui = LoadWidget("Guide_Story", clon.transform);
            }
        }
        else if (mountType == GD_TaskGuide)
        {
            UI_Task_Guide uiTaskGuide = UIManager.Instance.GetUi<UI_Task_Guide>() as UI_Task_Guide;
            if (uiTaskGuide != null)
            {
                GameObject clon = uiTaskGuide.CompareId__GuideSystem(int.Parse(mountValue));
                dependent_ui = LoadWidget("Guide_Guide", clon.transform);
            }
        }
        else if (mountType == GD_MainTask)
        {
            UI_Task_Main uiTaskGuide = UIManager.Instance.GetUi<UI_Task_Main>() as UI_Task_Main;
            if (uiTaskGuide != null)
            {
                GameObject clon = uiTaskGuide.CompareId__GuideSystem(int.Parse(mountValue));
                dependent_ui = LoadWidget("Guide_Task", clon.transform);
            }
        }

        return dependent_ui;
    }

    /// <summary>
    /// Loads a guide prefab, shows it and places it under parentRoot, keeping its local transform
    /// values.
    /// </summary>
    private GameObject LoadWidget(string ui, Transform parentRoot)
    {
        GameObject clon = ResMan.Instance.LoadUI(ui, false, true);
        clon.SetActive(true);
        clon.transform.SetParent(parentRoot, false);
        return clon;
    }


    //判定
    private bool JudgeIsConditionOk(GameObject targetUi,Canvas targetCanvas)
    {
        // Decides whether the found widget can be moved onto the guide canvas. Returns false when
        // the widget or its canvas is missing, or when the widget already sits directly under the
        // guide canvas.
        if (targetUi == null || targetCanvas == null)
        {
            // If this same MountValue already passed the readiness check but the widget is still
            // missing, a recheck is flagged so the panel's next RequestGuideSystem call retries.
            if (lastPass_MountValue == info.MountValue)//处理子界面界面已经出现而界面本身条件未达成现象
                _isUiNeedReqGuideWhenReady = true;
            //这里是依附界面预设由于界面已经加载命中导致出现问题。解决方法等穿下一帧进行处理。
            if (info.UI == "-1")
            {
                // Steps with no UI requirement have nothing else to wait for, so the handler
                // retries on the next frame with whatever row is current then.
                DelayHelper.AfterFrameDo(1, () => {
                    todo_1_2_3_7_16_20_21_22_24_25(info);
                });
            }
           
            return false;
        }
        //如果该安的UI是父节点的子节点则需要判定UI是否存活（无法依附在新加载的UI上）。
        if (targetUi.transform.parent == _guideSystemCanvas.transform)
        {
            // A widget already directly under the guide canvas was moved there before; the canvas
            // is re-enabled and no second setup is done.
            GuideCanvas_ReEnable();
            return false;
        }

        return true;
    }

    //复制一份一样的UI
    private void CopyUiTarget(GameObject targetUi)
    {
        // Leaves a same-named duplicate at the widget's original parent and position, so the
        // source panel still shows it after the real widget moves to the guide canvas.
        GameObject clon = Object.Instantiate(targetUi);
        clon.name = targetUi.name;
        clon.transform.SetParent(targetUi.transform.parent);
        clon.transform.position = targetUi.transform.position;
        clon.transform.localScale = Vector3.one;
    }

    //添加遮罩
    private void AddUiMask(GameObject targetUi)
    {
        //添加遮罩----------------------------------------------------------
        GameObject maskclon = null;
        RectTransform maskclonTransfrom = null;

        // Clones the target as a dim backdrop that does not take clicks. For item, hero and rune
        // targets, the clone becomes the first child of the target's parent.
        maskclon = Object.Instantiate(targetUi);
        maskclon.name = targetUi.name + "_mask";
        maskclonTransfrom = maskclon.GetComponent<RectTransform>();
        //赋值给同父类下
        if (info.MountType == GD_Itemid || info.MountType == GD_Heroid || info.MountType == GD_HeroRune)
        {
            maskclonTransfrom.SetParent(targetUi.transform.parent);
            //确保索引为第一位
            maskclonTransfrom.SetSiblingIndex(0);
        }
        else
        {
            maskclonTransfrom.SetParent(targetUi.transform.parent.parent);
            //确保索引为第一位
            int batterIndex = targetUi.transform.parent.GetSiblingIndex();
            // Other targets put the mask in the grandparent just before the parent; a parent at
            // index 3 gives mask index 2, and index 0 gives 0.
            maskclonTransfrom.SetSiblingIndex((batterIndex <= 0) ? 0 : batterIndex - 1);
        }
        maskclonTransfrom.position = targetUi.GetComponent<RectTransform>().position;
        maskclonTransfrom.localScale = new Vector3(1, 1, 1);
        Image image = maskclon.GetOrAddComponent<Image>();
        image.raycastTarget = false;
        // Black at about 49% opacity. raycastTarget off lets clicks pass through, and ignoreLayout
        // keeps any layout group from repositioning the mask.
        image.color = new Color(0, 0, 0, 0.4901961f);
        var layoutEle = maskclon.GetOrAddComponent<LayoutElement>();
        layoutEle.ignoreLayout = true;

        maskcacheList.Add(maskclon);
    }

    /// <summary>
    /// Destroys every cached mask and empties the list; does nothing when none are cached.
    /// </summary>
    void TryClearMask()
    {
        if (maskcacheList.Count > 0)
        {
            for (int i = 0; i < maskcacheList.Count; i++)
            {
                Object.Destroy(maskcacheList[i]);
            }
            maskcacheList.Clear();
        }
        
    }

    //改变目标UI的位置
    private void TransformTargetUiPostion(UnityEngine.GameObject ui, Canvas canvas, RectTransform transfrom)
    {
        // Converts the widget's world position to screen pixels with its own canvas camera, moves
        // the widget under the guide canvas and writes that pixel point into its world position.
        // This lines up when the guide canvas maps world units to screen pixels. Scale and
        // rotation are reset because reparenting keeps world values.
        var targetCamrea=canvas.worldCamera;
        Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(targetCamrea, ui.transform.position);

        
        ui.transform.SetParent(_guideSystemCanvas.transform);
        transfrom.position = screenPoint;
        transfrom.localScale = new Vector3(1, 1, 1);
        transfrom.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Shared completion for click-driven steps: remove masks, clean the overlay, then advance.
    /// </summary>
    private void GuideOnceClick()
    {
        TryClearMask();
        Clean_guide_canvas();
        TodoNextStep();
    }


    /// <summary>
    /// Battle variant of the highlight: the listener goes on the target itself, and no duplicate is
    /// left behind before the target moves to the guide canvas.
    /// </summary>
    private void AddBattlePointGuide(GameObject targetUi, Canvas targetCanvas, RectTransform targetUiTransfrom )
    {

        //添加遮罩----------------------------------------------------------
        if (info.Mask == 1)
        {
            AddUiMask(targetUi);
        }


        //添加点击事件 使用委托触发触发下一步操作--------------------------------
        var ligsenber = UGUI_EventListener.Get(targetUi.gameObject);
        // Assigning onOnceClick replaces any earlier handler on this listener. Clicks while no
        // guide is active are ignored.
        ligsenber.onOnceClick = (GameObject go) =>
        {
            if (!isInGuide)
                return;
            TryClearMask();
            Clean_guide_canvas();
            TodoNextStep();
        };


        ////设置目标的UI位置-------------------------------------------------------
        TransformTargetUiPostion(targetUi, targetCanvas, targetUiTransfrom);
        if (info.Mask > -1)
        {//开启镂空
            GuideCanvas_SetMaskPosition(targetUiTransfrom);
        }
        //指引文字引导---------------------------------------------------------------
        Load_Reset_UiGuide(true, targetUi.transform);

        UiGuide_UpdateShow();

    }

    /// <summary>
    /// Builds a transparent clickable placeholder 50 units below the name label of the acting
    /// hero's first target. AddBattlePointGuide then moves the placeholder rather than the real
    /// label. targetList needs at least one entry.
    /// </summary>
    void todo_10()
    {
        GameObject nameLabel = Battlefield.Instance.ActionHero.targetList[0].NameLabel;
        GameObject dummy = Object.Instantiate(nameLabel);
        dummy.SetParent(nameLabel.transform.parent, true);
        dummy.transform.RemoveAllChildren();
        dummy.name = "BattleDummy";
        dummy.transform.localPosition = nameLabel.transform.localPosition - new Vector3(0, 50, 0);
        dummy.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        Canvas dummyCanvas = Find_UI_CanvasCamera(dummy);
        AddBattlePointGuide(dummy, dummyCanvas, dummy.GetComponent<RectTransform>());
    }

    /// <summary>
    /// Empty, so a GD_BattleNewTurn step waits until BattleCheckGuide advances it.
    /// </summary>
    void todo_11()
    {
    }

    #region Step GD_FindNpc 寻找NPC




    /// <summary>
    /// Completes a type-4 step when the reported object's name equals MountValue and the row's
    /// scene matches the loaded level.
    /// </summary>
    public void CheckTodo4_Complete(GameObject go)
    {
        if (info == null || info.MountType != 4)
        {
            return;
        }
        if (info.Scene != string.Empty && info.Scene != "-1" && Application.loadedLevelName != info.Scene)
            return;
        string targetName = info.MountValue;
        if (go.name == targetName)
        {//完成指引
            Clean_guide_canvas();
            TodoNextStep();
        }
    }

    /// <summary>
    /// Reads the row afresh instead of using info. It hides the ui_guide_joy hint under the guide
    /// canvas while dragging, and shows it again when dragging stops, enabling the child named
    /// after TextPos.
    /// </summary>
    public void CheckTodo4_Draging(bool draging)
    {
        var info1 = GetInfoByStep(step);
        if (info1 == null || info1.MountType != 4)
        {
            return;
        }
        if (_guideSystemCanvas == null)
            return;
        Transform root = _guideSystemCanvas.transform.Find("ui_guide_joy");

        if (root == null)
            return;

        root.gameObject.SetActive(!draging);

        if (root.gameObject.activeSelf)
        {
            if (info1.TextPos >= 0)
            {
                var gameObjeRoot=root.transform.Find(info1.TextPos.ToString()).gameObject;
                gameObjeRoot.SetActive(true);
            }
            root.transform.localScale = Vector3.one;
        }
    }

    


    #endregion

    /// <summary>
    /// Locks clicks on Main and starts its function-open presentation. The step completes when
    /// NewFunctionOpenDone is called.
    /// </summary>
    void todo_5(GuideInfo info)
    {//依附Main界面 功能开启
        Logic_Main.Ui_main.SetUiCanClick(false);
        Logic_Main.Ui_main.BeginNewFuctionOpenByGuideSystem(info.MountValue);
    }
    public void NewFunctionOpenDone()
    {
        if (GuideMan.isInGuide && info != null && info.MountType == GD_NewFunctionPup)
        {
            Clean_guide_canvas();
            TodoNextStep();
        }
    }

    void todo_6(GuideInfo info)
    {
        //播放消息 对话
        int id = int.Parse(info.MountValue);
        UI_PlotTalking.ShowMessage(id, 1, false, TodoNextStep);
    }

    /// <summary>
    /// Attaches UI_Guide_1 to the team element with id MountValue, then moves it to the guide
    /// canvas keeping its world position; ExtendValue picks the tween position. The team callback
    /// for that id destroys the hint and advances.
    /// </summary>
    void todo_7(GuideInfo info)
    {
       var prefab = GameObject.Find(typeof(UI_Team).Name);
        if (prefab == null)
        {
            return;
        }
        var uiTeam = prefab.GetComponent<UI_Team>();
        int id = int.Parse(info.MountValue);

        var targetUi = uiTeam.GetRecttransfromById(id).GetComponent<RectTransform>();
        var loaduiguide = ResMan.Instance.LoadUI("UI_Guide_1", false, true);
        var loaduiguideTransform = loaduiguide.GetComponent<RectTransform>();
        loaduiguide.transform.SetParent(targetUi, false);
        loaduiguideTransform.SetParent(_guideSystemCanvas.transform);

        if (info.Mask > -1)
        {
            GuideCanvas_SetMaskPosition(loaduiguideTransform);
        }
        if (info.TextPos >= 0)
        {
            var text = loaduiguide.transform.Find(info.TextPos.ToString());
            if (text != null)
            {
                text.gameObject.SetActive(true);
                var tetxt = text.transform.Find("text__tips").GetComponent<Text>();
                tetxt.text = info.TextValue;

            }
        }
        loaduiguide.transform.localScale = Vector3.one;

        var ul = loaduiguide.GetComponent<UI_Guide_TweenAnimation>();
        //指引的位置Id
        int idPosition = int.Parse(info.ExtendValue);
        ul.SetPositionId(idPosition);

        loaduiguide.SetActive(true);

        var txt = loaduiguide.transform.Find(info.TextPos.ToString());
        if (txt != null)
        {
            txt.gameObject.SetActive(true);
            var tetxt = txt.transform.Find("text__tips").GetComponent<Text>();
            tetxt.text = info.TextValue;
        }



        uiTeam.AddCallBack__GuideSystem(id, () => 
                {
                    //销毁UI_Team上Guide文件
                    Object.Destroy(loaduiguide.gameObject);
                    TodoNextStep();
                });
    }



    #region GD_FindNpc 寻找NPC

    /// <summary>
    /// Completes a GD_FindNpc step when the reached NPC id equals MountValue, hiding the guide
    /// widget first.
    /// </summary>
    public void CheckTodo8_Complete(int npcId)
    {
        if (Logic_Main.Ui_main == null || (info == null || info.MountType != GD_FindNpc))
            return;
        int id = int.Parse(info.MountValue);
        if (npcId == id)
        {
            Disable_ui_guide();
            Clean_guide_canvas();
            TodoNextStep();
        }
    }

    /// <summary>
    /// Hides the guide widget while the player moves and shows it again when the player stops.
    /// </summary>
    public void CheckTodo8_SelfIsMoving(bool self_is_moving)
    {
        if (Logic_Main.Ui_main == null || (info == null || info.MountType != GD_FindNpc))
            return;
        if (go_uiguide != null)
        {
            go_uiguide.gameObject.SetActive(!self_is_moving);
        }
    }
    #endregion


    /// <summary>
    /// There is no widget to highlight, only the start mask with the center state on, until
    /// CheckTodo8_Complete fires.
    /// </summary>
    void todo_8()
    {
        GuideCanvas_SetStartMask();
        GuideCanvas_SetCenterState(true);
    }

    /// <summary>
    /// Jumps to the guide whose id is MountValue, starting at its step 1.
    /// </summary>
    void todo_12(GuideInfo info)
    {
        int nextGuideId = int.Parse(info.MountValue);
        Clean_guide_canvas();
        LoadGuide(nextGuideId);
    }

    /// <summary>
    /// Plays the clip named by MountValue and advances once the clip's length has elapsed.
    /// </summary>
    void todo_13(GuideInfo info)
    {
        SingletonGeneric<LoaderManager>.Instance.LoadAudioClip(info.MountValue, (asset) =>
        {
            AudioClip clip = asset as AudioClip;
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
            DelayHelper.DelayDo(clip.length, () =>
            {
                Clean_guide_canvas();
                TodoNextStep();
            });
        }, CacheType.Always);
    }

    /// <summary>
    /// Completes a GD_ScenceLoading step once a scene load is reported, reading the row directly
    /// rather than relying on info.
    /// </summary>
    public void CheckTodo14_SceneLoaded()
    {
        GuideInfo info = this.GetInfoByStep(step);
        if (info == null || info.MountType != GD_ScenceLoading)
        {
            return;
        }
        Clean_guide_canvas();
        TodoNextStep();
    }

    void todo_14(GuideInfo info)
    {
    }


    /// <summary>
    /// Completes a GD_GuideProgress step when the reward UI reports it closed.
    /// </summary>
    public void CheckTodo15_UI_Closed()
    {
        GuideInfo info = this.GetInfoByStep(step);
        if (info != null && info.MountType == GD_GuideProgress)
        {
            Clean_guide_canvas();
            TodoNextStep();
        }
    }

    /// <summary>
    /// Used only while restoring progress. If the row's current id has reached its target id, a
    /// message 344 request with no body is queued on Logic_Main.Guiderewardaction; MountValue "3"
    /// with ExtendValue "3" queues it, while "2" with "3" does not.
    /// </summary>
    void CheckTodo15_Offline_QuickComplete(GuideInfo info)
    {
        int currentId = int.Parse(info.MountValue);
        //判定条件可能 配置策划有可能会错
        int targetId = int.Parse(info.ExtendValue);
        if (currentId >= targetId)
        {
            Logic_Main.Guiderewardaction = () => 
                {
                    short prots = 344;
                    Session.Send(prots, null);
                };
        }
    }


	/// <summary>
	/// Shows the guide reward panel with the current and next ids from MountValue and ExtendValue.
	/// The step completes through CheckTodo15_UI_Closed.
	/// </summary>
	void todo_15(GuideInfo info)
	{
        
		UI_GuideReward widget = ResMan.Instance.LoadUI("UI_GuideReward", false, true).GetComponent<UI_GuideReward>();
		widget.gameObject.SetActive (true);

		var cur_id  = int.Parse (info.MountValue);
		var next_id = int.Parse (info.ExtendValue);
		widget.SetProgress (cur_id, next_id);
		
	}

	#region GD_FindMonster

	/// <summary>
	/// Completes a GD_FindMonster step when the reached id equals MountValue.
	/// </summary>
	public void CheckTodo19_Complete(int npcId)
	{
        if (Logic_Main.Ui_main == null || (info == null || info.MountType != GD_FindMonster))
            return;

		int id = int.Parse (info.MountValue);
		if (npcId == id)
		{
			Disable_ui_guide();
			Clean_guide_canvas();
			TodoNextStep();

		}
	}


	public void CheckTodo19_SelfIsMoving(bool self_is_moving)
	{
        if (Logic_Main.Ui_main == null || (info == null || info.MountType != GD_FindMonster))
            return;
        if (go_uiguide != null)
        {
            go_uiguide.gameObject.SetActive(!self_is_moving);
        }
	}



    /// <summary>
    /// Creates the guide widget, hidden, under Main's task button, but only when no guide widget
    /// exists yet. CheckTodo19_SelfIsMoving shows it when the player stops moving.
    /// </summary>
    void todo_19()
    {
        if (Logic_Main.Ui_main == null || go_uiguide != null)
            return;
        var buttonTask = Logic_Main.Ui_main.transform.Find("Task/Task_main/button__task");
        //指引文字引导---------------------------------------------------------------
        Load_Reset_UiGuide(false, buttonTask);
        go_uiguide.name = "ui_guide_find_monster";
    }

	#endregion

    /// <summary>
    /// Shared handler for every widget-pointing type: find the widget, wait if its camera is off,
    /// validate it, then duplicate it, mask it, hook the click, move it onto the guide canvas, cut
    /// the hole and show the hint text.
    /// </summary>
    void todo_1_2_3_7_16_20_21_22_24_25(GuideInfo info)
    {
        //依附目标UI
        GameObject targetUi = null;


        //1：表示打开指定的界面
        //2：表示打开界面之后再打开指定界面的目标UI
        //7：团队位置引导

        targetUi  = FindDependentWidget(info.MountType, info.MountValue, info.ExtendValue);

        var targetCanvas = Find_UI_CanvasCamera(targetUi);

        // A canvas whose world camera exists but is disabled is not ready yet. The center state
        // goes on and the handler retries each frame.
        if (targetCanvas != null && targetCanvas.worldCamera != null && !targetCanvas.worldCamera.enabled)//Note:UI_3DRoot里面会关掉camera
        {
            GuideCanvas_SetCenterState(true);
            // info is a fresh object after every CheckGuideCondition, so this reference comparison
            // stops the retry once another check has loaded a row, even one for the same step.
            DelayHelper.NextFrameDo(() => { if (this.info == info) todo_1_2_3_7_16_20_21_22_24_25(info); });
            return;
        }

        //依赖控件判定判定
        if (!JudgeIsConditionOk(targetUi, targetCanvas))
        {
            return;
        }

        var targetUiTransfrom = targetUi.GetComponent<RectTransform>();


        //UI复制
        CopyUiTarget(targetUi);
        //添加遮罩----------------------------------------------------------
        if (info.Mask == 1)
        {
            AddUiMask(targetUi);
        }

        //添加点击事件--------------------------------
        if (info.MountType != GD_TeamPostion)
        {
            
            // The listener goes on the target's parent, not on the target. Team steps instead
            // complete through UI_Team's callback for the element id, and ExtendValue marks the
            // guided position.
            var ligsenber = UGUI_EventListener.Get(targetUi.transform.parent.gameObject);
            ligsenber.onOnceClick = (GameObject go) =>
            {
                if (!GuideMan.isInGuide)
                    return;
                GuideOnceClick();
            };
        }
        else
        {
            UI_Team uiTeam = UIManager.Instance.GetUi<UI_Team>() as UI_Team;
            if (uiTeam != null)
            {
                uiTeam.AddCallBack__GuideSystem(int.Parse(info.MountValue), () =>
                    {
                        GuideOnceClick();
                    });
                uiTeam.AddGuidePosition(int.Parse(info.ExtendValue));
            }
        }

        ////设置目标的UI位置-------------------------------------------------------
        TransformTargetUiPostion(targetUi, targetCanvas, targetUiTransfrom);
        if (info.Mask > -1)
        {//开启镂空
            GuideCanvas_SetMaskPosition(targetUiTransfrom);
        }
        //指引文字引导---------------------------------------------------------------
        Load_Reset_UiGuide(true, targetUi.transform);

        UiGuide_UpdateShow();

        // Team steps also force clipping on the guide canvas object.
        if (this.info.MountType == GD_TeamPostion)
        {
            GameUtil.ForceClipping(_canvasGuide.gameObject);
        }

    }



    /// <summary>
    /// Returns the canvas on the hierarchy root if there is one; only otherwise does it walk up
    /// from the direct parent to the first Canvas. A null target, or no canvas anywhere, gives
    /// null.
    /// </summary>
    Canvas Find_UI_CanvasCamera(GameObject target)
    {
        if (target == null)
            return null;
        var canvas = target.transform.root.GetComponent<Canvas>();
        if (canvas != null)
        {
            return canvas;
        }
            



        Transform parent = target.transform.parent;
        while (canvas == null)
        {
            if (parent != null)
            {
                var clonCanvas = parent.GetComponent<Canvas>();
                if (clonCanvas != null)
                {//存在组件
                    canvas = clonCanvas;
                    break;
                }

                parent = parent.parent;
            }
            else
            {
                break;
            }



        }
        return canvas;
    }

	public void LoadGuide(int guide_id)
	{
		//启动第一步
		_step = 1;

        UpdateGuideId(guide_id);
        Todo();

	}

    /// <summary>
    /// Called after a scene change. It reapplies the mask of a pending GD_FindNpc step, then either
    /// starts a new task guide or, when none starts and no step is running, retries the current
    /// step.
    /// </summary>
    public void CheckGuide_NewScene()
    {
        if (info != null)
        {//若有新手引导需要跳过  加载之后进行Todo操作
            if (info.MountType == GD_FindNpc)
            {
                GuideCanvas_SetStartMask();
                GuideCanvas_SetCenterState(true);
            }
        }
        //检查新任务引导
        if (!CheckGuide_GotNewTask())
        {//没有新任务检查是否加载下一步指引
            if (!isInGuide)
            {
                Todo();
            }
        }
    }

    /// <summary>
    /// Clears progress (sending -1001), flags, overlay and center state. info is cleared last
    /// because the canvas wrappers do nothing once it is null.
    /// </summary>
    public void TerminateAllGuide()
    {
        ResetData();
        Reset();
        GuideCanvas_Clean();
        //主摄像机可操控.
        GuideCanvas_SetCenterState(false);
        info = null;
    }

    //之前的BattleFirstGuide
    public bool IsTeamGuiding()
    {
        // True while the current row requires UI_Team.
        return info != null && info.UI == Guide_UI_Team;
    }
    //之前的BattleFirstGuide
	public void BattleCheckGuide()
    {
        // Advances a GD_BattleNewTurn step when the battle reports a new turn.
        if (info == null || guide_id == -1||info.MountType!= GD_BattleNewTurn)
            return;
        TodoNextStep();
	}
    //之前的BattleFirstGuide
    public void BattleGuideDone()
    {
        // Marks the guide task done and clears progress, without touching the overlay.
        var task = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo();
        if (task != null)
        {
            task.GuideIsDone();
        }
		
        ResetData();
        info = null;
    }

    //剧情重新触发引导
    public void PlotTalkingGuideDone()
    {
        if (GuideMan.isInGuide&&this.info!=null && info.MountType == GD_waitPlotTalking)
        {
            TodoNextStep();
        }
    }

    //获取道具
    public void TryCheckGuide_GetItems()
    {
        // Completes a GD_GetItem step.
        if (info != null && info.MountType == GD_GetItem)
            TodoNextStep();
    }


	//获取道具 在显示界面之前,关闭surface之前
	public void TryCloseCenterMask_GetItems()
	{
		// Turns the center state off for a GD_GetItem step before the item display opens.
		if (info != null && info.MountType == GD_GetItem)
			GuideCanvas_SetCenterState (false);
	}

	//尝试进行指引 结束
	public void TryheckLeaveBattle(bool isWin)
	{
		//战斗结束
		if (info != null && info.MountType == GD_LeaveBattle && info.UI == Guide_BattleSettle_win)
		{
			// Applies only to a GD_LeaveBattle row tied to the win settle UI. A win resends the
			// current progress, cleans the overlay and advances.
			if (isWin)
			{//通过
				SaveProgress(_guide_id, _step);
				Clean_guide_canvas();

				TodoNextStep();
			}
			else
			{//失败
				// A loss rewinds to step 2 when step 1 is a GD_PassType row, otherwise to step 1.
				// Only the step-1 case also sets the scene transfer target to Main.
				int t = GetInfoByStep(1).MountType == GD_PassType ? 2 : 1;
				UpdateStep(t);
				if (t == 1) 
					ClientDateBase.Instance().ScenceTransferStateScenceEnum = UI_Enum.ScenceTransferStateEnum.Main;
			}
		}

	}

    /// <summary>
    /// Resets flags only; guide id and step are left to ResetData.
    /// </summary>
    public void Reset()
    {
        this.isJustLogin = true;
        GuideMan.isInGuide = false;
        _isUiNeedReqGuideWhenReady = false;
    }

    public void UpdateUiNeedCheckState(bool doNeedCheck)
    {
        _isUiNeedReqGuideWhenReady = doNeedCheck;
    }
    /// <summary>
    /// 给外部调用的
    /// </summary>
    public void RequestGuideSystem(string log=null)
    {
        // Reruns the guide one frame later, but only when an earlier check flagged that it was
        // waiting for a UI.
        if (_isUiNeedReqGuideWhenReady)
        {
            CheckGuide_OpenUI();
        }
    }
    /// <summary>
    /// Returns the current row's UI key, or an empty string when no row is loaded.
    /// </summary>
    public string GetCurentRequestUiName()
    {
        if (info != null)
        {
            return info.UI;
        }
        return string.Empty;
    }
    /// <summary>
    /// MountValue of the last row whose UI passed is_ui_ready. JudgeIsConditionOk compares against
    /// it to decide whether to request a recheck.
    /// </summary>
    string lastPass_MountValue;

    /// <summary>
    /// Interprets is_ui_ready: 0 and 1 are final, while 2, given for the plain UI_Battlefield and
    /// UI_PlotTalking keys, falls back to finding a scene object named by the key and flags a
    /// recheck when none exists.
    /// </summary>
    bool __is_ui_ready(GuideInfo info)
    {
        switch (is_ui_ready(info))
        {
            case 0:
                return false;
            case 1:
                return true;
            default:
                bool found = GameObject.Find(info.UI) != null;
                _isUiNeedReqGuideWhenReady = !found;
                return found;
        }
    }

    /// <summary>
    /// 获取指引UI
    /// </summary>
    /// <param name="info"></param>
    /// <returns>0：返回昨天“FALSE”，1：返回昨天“true”，2：指引界面不系统提供判定直接返回杜宇“true”</returns>
    private int is_ui_ready(GuideInfo info)
    {
        // Resolves the row's UI key in three ways: whole-panel keys become a type name checked by
        // System_GuideIsUiReady, sub-panel keys read a static flag on UI_Hero or UI_Arena, and two
        // keys return 2 at once. Keys that assign nothing, such as Guide_UI_Hero_GemInlay, stay
        // not ready.
        _isUiNeedReqGuideWhenReady = false;


        
        System_GuideIsUiReady guidesystem = ClientSystem.Instance.GetSystem<System_GuideIsUiReady>();
        bool isReady = false;
        int flage=-1;//用于判定是界面直接返回还是系统给与得判定返回

        string uiName=string.Empty;
        switch (info.UI)
        {
            case Guide_UI_Main:uiName=typeof(UI_Main).Name;break;
            case Guide_GetItems:uiName=typeof(UI_GetItems).Name;break;
            case Guide_UI_Team:uiName=typeof(UI_Team).Name;break;
            case Guide_UI_Setting:uiName=typeof(UI_Setting).Name;break;
            case Guide_UI_Bag:uiName=typeof(UI_Bag).Name;break;
            case Guide_UI_Bag_HeroCompound:uiName=typeof(UI_Bag_HeroComPound).Name;break;
            case Guide_UI_Trial:uiName=typeof(UI_Trial).Name;break;
            case Guide_UI_Ladder:uiName=typeof(UI_Ladder).Name;break;
            case Guide_UI_Arena:uiName=typeof(UI_Arena).Name;break;
            case Guide_UI_Arena_ChooseOpponent:
                isReady = UI_Arena.IsChooseOpponentOkGuideSystem;
                break;
            case Guide_UI_Army:uiName=typeof(UI_JoinArmy).Name;break;
            case Guide_UI_Story:uiName=typeof(UI_Story).Name;break;
            case Guide_BattleSettle_win:uiName=typeof(UI_Battlefield_Settle_Win).Name;break;
            case Guide_UI_Task_Guide:uiName=typeof(UI_Task_Guide).Name;break;
            case Guide_UI_Task_Main:uiName=typeof(UI_Task_Main).Name;break;
            case Guide_UI_Story_FightNodeInfo:uiName=typeof(UI_Story_FightNode).Name;break;
            case Guide_UI_Story_Story_BoxReward:uiName=typeof(UI_Story_Chest).Name;break;
            // This key only logs an error and is treated as not ready.
            case Guide_UI_Story_FightNode_BoxReward:
                Logger.LogError("策划 配置错误的 依附UI");
                break;
            case Guide_UI_BattleHall:
                uiName = typeof(UI_BattleHall).Name;
                break;
            case Guide_UI_GemThomas:
                uiName = typeof(UI_GemThomas).Name;
                break;
            case Guide_UI_VIP:
                uiName = typeof(UI_Vip).Name;
                break;
            case Guide_UI_WelfareHall:
                uiName = typeof(UI_WelfareHall).Name;
                break;
            case Guide_UI_Shop:
                uiName = typeof(UI_Shop).Name;
                break;
            case Guide_UI_Hero:
                uiName = typeof(UI_Hero).Name;break;
            case Guide_UI_Hero_RisingStar:
                isReady = UI_Hero.IsHeroRisingOkGuideSystem;
                break;
            case Guide_UI_Hero_SkillInfo:
                isReady = UI_Hero.IsHeroSkillOkGuideSystem;
                break;
            case Guide_UI_UI_HeroRecruit:
                uiName = typeof(UI_HeroRecruit).Name;
                break;
            case Guide_UI_Hero_HeroInfo:
                isReady = UI_Hero.IsHeroInfoOkGuideSystem;
                break;
            case Guide_UI_Hero_HeroEquip:
                isReady = UI_Hero.IsEquipOkGuideSystem;
                break;

            case Guide_UI_Hero_EquipInfo:
                isReady = UI_Hero.IsEquipInfoOkGuideSystem;
                break;

            case Guide_UI_Hero_HeroProperty:
                isReady = UI_Hero.IsHeroPreoperyOkGuideSystem;
                break;
            case Guide_UI_Hero_Upgrade:
                isReady = UI_Hero.IsHeroUpgradeOkGuideSystem;
                break;
            case Guide_UI_Hero_GemInlay:
                break;
            case Guide_UI_Hero_HeroFunctionButton:
                break;
            case Guide_UI_Hero_RuneList:
                isReady = UI_Hero.IsHeroRuneOkGuideSystem;
                break;
            case Guide_UI_Hero_RuneInlay:
                isReady = UI_Hero.IsHeroRuneOkGuideSystem;
                break;
            case Guide_UI_BattleField:
                uiName = typeof(UI_Battlefield).Name;
                break;

            case Guide_Battle_SkillToggleList:
                // The battle skill list is checked under its own key string rather than a type
                // name.
                uiName = Guide_Battle_SkillToggleList;
                break;
            case "UI_Battlefield":
                return 2;
            case "UI_PlotTalking":
                return 2;
        }

        if (!string.IsNullOrEmpty(uiName))
        {
            isReady = guidesystem.IsGuideSystemReady(uiName);
        }
		// Returns 0 for not ready and 1 for ready. The recheck flag is set to the opposite, so a
		// panel that was not ready triggers a retry when it calls RequestGuideSystem.
		flage = !isReady ? 0 : 1;


        if (flage == 1)
        {
            lastPass_MountValue = info.MountValue;
        }
        _isUiNeedReqGuideWhenReady = !isReady;
        return flage;
    }

    /// <summary>
    /// Debug summary of the current guide id, step and row fields; it reads info, so a row needs to
    /// be loaded.
    /// </summary>
    public override string ToString()
    {
        return string.Format("引导ID ---{0}， 引导Step---- {1}， 依附UI------ {2}，MountType----{3}， MountValue-----{4},EndMask -----{5},StartMask-----{6}", guide_id,step, info.UI,info.MountType, info.MountValue, info.EndMask, info.Mask);
    }
}
