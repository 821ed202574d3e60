/*
 * Runs the welfare hall pop-up: a column of activity toggles and one activity panel shown at a
 * time. On opening, it asks ActivityData whether data must be fetched. If not, UpdateShow builds
 * the toggles from the filtered activity list and selects the first, and OnToggleChanged shows or
 * hides the panel that matches each toggle's activity id. RefreshPromoteState recomputes every
 * toggle's prompt dot after each show and each message. The window registers with the guide system
 * for its lifetime and hands the VIP gift and total recharge panels to MsgManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Msg;

public class UI_WelfareHall : UI_Behaviour_Language , IGuideIsUiReady
{

    Button button__return;
    UI_WelfareHall_Signin _signin;
    UI_WelfareHall_SevenDayGift _sevenDayGift;
    UI_WelfareHall_Carnival _carnival;
    UI_WelfareHal_VipLevelGift _vipLevelGift;
    UI_WelfareHal_TotalRecharge _totalRecharge;
    List<UI_WelfareHall_ActivityTypeToggle> activityTypeToggleList = new List<UI_WelfareHall_ActivityTypeToggle>();
    Transform _parentTransform;

    Text text__Language_Image_WelfareHall;
    Camera camera;

    #region IGuideIsUiReady Members

    /// <summary>
    /// The window is ready for the guide only while it is active and its effect canvas camera is
    /// enabled.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
       return CacheGameObject.activeSelf && UIManager.Instance.GetUiEffectcanvas(typeof(UI_WelfareHall).Name).worldCamera.enabled;
    }

    #endregion
    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }
    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }
    protected override void UI_Awake()
    {
        base.UI_Awake();
        // The window is registered under the class name on awake and removed under the same name
        // on destroy, so the guide entry lasts exactly as long as the object.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_WelfareHall).Name, this);
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_WelfareHall).Name);
    }

    protected override void OnInitWindow()
    {
      isAutoEnable = false;
      button__return = transform.Find("button__close").GetComponent<Button>();
      _parentTransform = this.transform.Find("ScrollRect_activity/Grid_activity");
      _vipLevelGift = this.transform.Find("Activity_FirstRecharge").GetComponent<UI_WelfareHal_VipLevelGift>();
      _totalRecharge = this.transform.Find("Activity_TotalRecharge").GetComponent<UI_WelfareHal_TotalRecharge>();
      _signin = this.transform.Find("Activity_Signin").GetComponent<UI_WelfareHall_Signin>();
      _sevenDayGift = this.transform.Find("Activity_Login").GetComponent<UI_WelfareHall_SevenDayGift>();
      _carnival = this.transform.Find("Activity_Carnival").GetComponent<UI_WelfareHall_Carnival>();
      UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
      // The VIP gift and total recharge panels receive their own server replies directly rather
      // than through this window.
      SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_VIP_GIFT, _vipLevelGift);
      SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ACTIVITY_TOTALRECHARGE, _totalRecharge);
      camera = UIManager.Instance.GetUiEffectcanvas(typeof(UI_WelfareHall).Name).worldCamera;
      // Camera depth is set by aspect ratio, and the float cast keeps the ratio from being cut by
      // integer division. Below 1.34, e.g. 1024x768 at 1.33, the camera moves back to z -625.
      // Wider screens such as 1920x1080 at 1.78 use -556.
      float newZ = -556;
      if ((Screen.width / (float)Screen.height) < 1.34f) {
          newZ = -625;
      }
      camera.transform.localPosition = new Vector3(0,0,newZ);
        
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // If ActivityData reports that a request is needed, the view is left as is here, and
        // MsgCallBack runs the same UpdateShow and RefreshPromoteState pair.
        bool activityNeedRequestFromSever = ClientDateBase.Instance().ActivityData.NeedRequestDataFromSever(this);
        // The flag is set to true on both open and close, so once the window has opened it stays
        // true.
        msgCallBack__doNotCheckUi = true;
        if (!activityNeedRequestFromSever)
        {
            UpdateShow();
            RefreshPromoteState();
        }
        // The guide request waits until the main UI reports that this window's tween has finished.
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, () => this.RequestGuideSystem(null));
    }
    protected override void OnCloseWindow(bool isDestory)
    {
        base.OnCloseWindow(isDestory);
        msgCallBack__doNotCheckUi = true;
    }
    void OnClick(GameObject go)
    {
        if (go == button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_WelfareHall>();
        }
    }
    void UpdateShow()
    {
        // Sound is muted while the first toggle is selected in code, so only player clicks play
        // the toggle sound in OnToggleChanged.
        canPlaySound = false;
        TryLoadActivityToggles();
        CanUpdateLanguage();
        Reset();
        // This needs at least one toggle: if the activity list is empty and no toggles were built
        // earlier, index 0 does not exist.
        UI_Behaviour_Helper.SetToggleOnValueChanged(activityTypeToggleList[0].m_toggle, true);
        canPlaySound =true ;
    }
    void TryLoadActivityToggles()
    {
        List<Welfare_ActivityInfo> dataInfoList = ClientDateBase.Instance().ActivityData.filterwelfareHallActivityList();
        // The toggle list only grows. New toggles are added only for activities past the current
        // count, e.g. 3 toggles and 5 activities adds 2. Surplus toggles stay and are not reopened
        // when the list gets shorter.
        int controllerCount = activityTypeToggleList.Count;
        for (int i = controllerCount; i < dataInfoList.Count; i++)
        {
            UI_WelfareHall_ActivityTypeToggle item = AddActivityToggleItem();
            activityTypeToggleList.Add(item);
        }
        for (int i = 0; i < dataInfoList.Count; i++)
        {
            activityTypeToggleList[i].OpenWindow(dataInfoList[i]);
        }
    }
    UI_WelfareHall_ActivityTypeToggle AddActivityToggleItem()
    {
        // Each new toggle joins the grid's ToggleGroup and gets a back reference to this window,
        // which its value-changed listener calls.
        GameObject gameObject = SingletonGeneric<ResMan>.Instance.AddUI("Widget_UI_WelfareHall_togglescene", _parentTransform);
        UI_WelfareHall_ActivityTypeToggle uiActivityTypeToggle = gameObject.GetOrAddComponent<UI_WelfareHall_ActivityTypeToggle>();
        uiActivityTypeToggle.SetUiWelFareHall(this);
        gameObject.GetComponent<Toggle>().group = _parentTransform.GetComponent<ToggleGroup>();
        return uiActivityTypeToggle;
    }
    void Reset()
    {
        // Hides the carnival, seven-day and sign-in panels. The VIP gift and total recharge panels
        // are hidden only when their toggles turn off.
        _carnival.gameObject.SetActive(false);
        _sevenDayGift.gameObject.SetActive(false);
        _signin.gameObject.SetActive(false);
    }
    /// <summary>
    /// Every toggle calls this with its activity id. Turning a toggle on shows and opens the
    /// matching panel, playing the click sound only when canPlaySound is set; turning it off hides
    /// that panel. Ids 1006, 1007 and 1008, and any unlisted id, change nothing.
    /// </summary>
    public void OnToggleChanged(bool arg,int id) { 
       if (arg == true ) {
           if (canPlaySound)
           {
               AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
           }
           switch(id)
           {
               case 1001:
                   _carnival.gameObject.SetActive(true);
                   _carnival.OpenWindow();
                   break;
               case 1003:
                   // Sign-in switches the camera to orthographic and seven-day switches it back to
                   // perspective; other panels keep whichever projection was set last.
                   this.camera.orthographic = true;
                   _signin.gameObject.SetActive(true);
                   _signin.OpenWindow();
                   break;
               case 1002:
                   this.camera.orthographic = false;
                   _sevenDayGift.gameObject.SetActive(true);
                   _sevenDayGift.OpenWindow();
                   break;
               case 1006:

                   break;
               case 1007:
                   break;
               case 1004:
                   _vipLevelGift.gameObject.SetActive(true);
                   _vipLevelGift.OpenWindow();
                   break;
                case 1005:
                   _totalRecharge.gameObject.SetActive(true);
                   _totalRecharge.OpenWindow();
                   break;
               case 1008:
                   break;
           }
       }else{
           switch (id)
           {
               case 1001:
                   _carnival.gameObject.SetActive(false);
                   break;
               case 1003:
                   _signin.gameObject.SetActive(false);
                   break;
               case 1002:
                        _sevenDayGift.gameObject.SetActive(false);
                   break;
               case 1006:
                   
                   break;
               case 1007:

                   break;
               case 1004:
               _vipLevelGift.gameObject.SetActive(false);
               break;
                case 1005:
               _totalRecharge.gameObject.SetActive(false);
               break;
               case 1008:
                   break;
           }
       }
       
    }
    /// <summary>
    /// Recomputes every toggle's prompt dot from the current activity data.
    /// </summary>
    public void RefreshPromoteState()
    {
        for (int i = 0; i < activityTypeToggleList.Count; i++)
        {
            activityTypeToggleList[i].JudgeCanPromote();
        }
    }
    #region Language
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__Language_Image_WelfareHall = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__Language_Image_WelfareHall, "WelfareUI1009");
    }
    #endregion
    /// <summary>
    /// Rebuilds the toggles and prompt dots when a reply reaches this window.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        base.MsgCallBack(pack);
        UpdateShow();
        RefreshPromoteState();
    }
    void zs()
    {
        RequestGuideSystem();
    }
}
