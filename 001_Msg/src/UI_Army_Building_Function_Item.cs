/*
 * One position slot in a building's detail panel: it shows the hero occupying the slot with a
 * countdown, or an occupy button with the full duration. OnOpenWindow receives the building type,
 * the duration in minutes, the slot data and the building id. When a hero is present it starts a
 * UI_CalculateTime countdown unless one is already running, and that component calls back through
 * ICalculateTime. On timeout the slot clears its ArmyData entry and returns to its empty state.
 * The occupy click sends a hold request with the building id and position, unless some building
 * already has an occupied position.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
using System;
using ExcelSpace;

public class UI_Army_Building_Function_Item : UI_Behaviour_Language, ICalculateTime
{
    #region 参数

    private Image image__item_icon;
    private Text text__time;

    private Button button__occupy;
    private GameObject gameObject__RoleInfo;

    private Image image__role_icon;
    private Text text__role_name;
    private Slider slider__time;

    private UI_CalculateTime _calculateTime;

    /// <summary>
    /// Slot position taken from the position data; it is sent as pos in the occupy request and
    /// passed to ResetArmyBulidingDate on timeout.
    /// </summary>
    private int _pos;

    /// <summary>
    /// Building id passed in by the panel; it is sent with the occupy request and used to clear the
    /// slot on timeout.
    /// </summary>
    private int _bulidingId;

    /// <summary>
    /// Full slot duration in seconds; it is the slider maximum and the time shown in an empty slot.
    /// </summary>
    private int _csv_OriginTime;

    private Tool_UIButtonController _btnController = new Tool_UIButtonController();
    #region
    private Text text_language_occupy;
    #endregion

    #endregion
    #region 实现倒计时接口

    void ICalculateTime.CallBack_SyncTime(TimeSpan span)
    {
        text__time.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1050").Replace("%1", span.ToString());
        // The slider fills as time passes; for example, a maximum of 1800 with 600 seconds left
        // gives 1200.
        slider__time.value = slider__time.maxValue - (int)span.TotalSeconds;
    }

    /// <summary>
    /// Clears this slot in ArmyData first and then restores the empty-slot UI through Reset.
    /// </summary>
    void ICalculateTime.CallBack_TimeOut()
    {
        ClientDateBase.Instance().ArmyData.ResetArmyBulidingDate(_bulidingId, _pos);
        Reset();
    }
    #endregion
    #region 方法

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("image__item_icon").GetComponent<Image>();
        text__time = transform.Find("text__time").GetComponent<Text>();
        button__occupy = transform.Find("button__occupy").GetComponent<Button>();
        gameObject__RoleInfo = transform.Find("RoleInfo").gameObject;

        image__role_icon = transform.Find("RoleInfo/image__role_icon").GetComponent<Image>();
        text__role_name = transform.Find("RoleInfo/text__role_name").GetComponent<Text>();

        slider__time = transform.Find("slider__time").GetComponent<Slider>();
        slider__time.value = 0;

        // Reuses an existing UI_CalculateTime on this object if there is one.
        _calculateTime = this.GetOrAddComponent<UI_CalculateTime>();

        _btnController.Register(button__occupy);

        UGUI_EventListener.Get(button__occupy.gameObject).onClick = OnClick;

    }

    /// <summary>
    /// Blocked while the button is disabled, and with tip Army1044 while any building has an
    /// occupied position; otherwise it sends the hold request for this slot.
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (go == button__occupy.gameObject)
        {
            if (!button__occupy.enabled)
            {
                return;
            }
            if (ClientDateBase.Instance().ArmyData.JudgeAnyBulidingIsInPosition())
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1044"));
                return;
            }
            // The number is cast to short and passed to Session.Send as the first argument
            // together with the hold request.
            int t = 1142;
            Msg.CS_LegionBuildingHoldPos sc = new Msg.CS_LegionBuildingHoldPos();
            sc.buildingId = _bulidingId;
            sc.pos = _pos;
            Session.Send((short)t, sc);
        }
    }
    #region 语言文件
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text_language_occupy = button__occupy.transform.Find("text__occupy").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text_language_occupy, "ArmyUI1061");
    }

    #endregion
    protected override void OnOpenWindow(params object[] objects)
    {
        int buildType = (int)objects[0];
        // The minute value from the CSV row is converted to seconds; for example, 30 becomes 1800.
        _csv_OriginTime = (int)objects[1] * 60;
        DataBaseSpace.ArmyBulidingPosData armyBulidingPosData = (DataBaseSpace.ArmyBulidingPosData)objects[2];
        _bulidingId = (int)objects[3];
        _pos = armyBulidingPosData.Pos;

        #region 有角色信息
        if (armyBulidingPosData.HasInfo)
        {
            #region 图像名称头像spritePath
            string spriteName = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(armyBulidingPosData.Heroid).HeroIcon;
            image__role_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(spriteName);
            #endregion

            #region 名称
            text__role_name.text = armyBulidingPosData.Name;
            #endregion

            #region 时间

            // The stored Time is converted as seconds since 1970 and the current system time is
            // subtracted to get the remaining span.
            TimeSpan span = ClientTimeData.ConvertSecondsToDateTime_From1970_1_1(armyBulidingPosData.Time) - ClientTimeData.GetRealSystemTime();
            int leftSeconds = (int)span.TotalSeconds;
            slider__time.maxValue = _csv_OriginTime;

            // A countdown that is already running is left alone, so opening the panel again does
            // not restart it.
            if (!_calculateTime.IsInvoke())
            {
                _calculateTime.SetData(this, leftSeconds, CalculateType.StopWhenDisable);
            }
            #endregion
        }
        #endregion

        #region 无角色信息
        else
        {
            // An empty slot ends any countdown that is still running before it shows the full
            // duration.
            if (_calculateTime.IsInvoke())
            {
                _calculateTime.ForceEnd();
            }
            ShowOrignTime();
        }
        #endregion

        #region 建筑图标
        string spritePath = UI_Army_Building.GetSpritePathByBuildType(buildType);
        image__item_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite(spritePath);
        #endregion

        #region 开关状态

        // The role info is shown and the occupy button is hidden for an occupied slot, and the
        // reverse for an empty slot. Only an empty slot recomputes whether the button is enabled.
        gameObject__RoleInfo.SetActive(armyBulidingPosData.HasInfo);
        _btnController.SetActivity(!armyBulidingPosData.HasInfo);
        if (!armyBulidingPosData.HasInfo)
        {
            UpdateBtnState(buildType);
        }

        #endregion
    }

    /// <summary>
    /// The occupy button is enabled while the building's use count is below 3, the same limit the
    /// panel uses for remaining uses.
    /// </summary>
    private void UpdateBtnState(int bulidType)
    {
        DataBaseSpace.ArmyBulidingData armyBulidingData = ClientDateBase.Instance().ArmyData.GetBulidingInfo(bulidType);
        bool allow = armyBulidingData.BuildingUseCount < 3;

        _btnController.Set__IsEnable(allow);
    }
    #region function

    /// <summary>
    /// Returns the slot to the empty state after a timeout; unlike OnOpenWindow, it does not
    /// recompute whether the occupy button is enabled.
    /// </summary>
    private void Reset()
    {
        gameObject__RoleInfo.SetActive(false);
        _btnController.SetActivity(true);
        ShowOrignTime();
    }

    /// <summary>
    /// Shows the full duration with an empty slider; for example, 1800 seconds is formatted as
    /// 00:30:00.
    /// </summary>
    private void ShowOrignTime()
    {
        TimeSpan span = new TimeSpan(0, 0, 0, _csv_OriginTime);
        text__time.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1050").Replace("%1", span.ToString());
        slider__time.value = 0;
    }

    #endregion
    #endregion
}
