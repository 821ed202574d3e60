/*
 * Guild entry window that lets the player open the create-guild panel, request the guild list, or
 * close the window. Child panels are loaded from prefabs on first use, parented under this window
 * and then reused. Replies come back through MsgCallBack: a list reply opens the join panel, and a
 * create reply hides this window. For its lifetime the window is registered with
 * System_GuideIsUiReady under its class name, and it reports ready while its GameObject is active.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using DataBaseSpace;
using Msg;
using BattleClientSpace;
using BattleSystemSpace;
using BattleSpace;
using ObjectSpace;
using ProtoBuf;
using EventLibrary;

public class UI_JoinArmy : UI_Behaviour_Language, IGuideIsUiReady
{

    public const float WidgetHeight = 100.0f; //军团组队的高度
    public const float OfficeWidgetHeight = 78.0f; //官邸活动高度
    public const float RedWidgetHeight = 70.0f; //军团红包高度
    public const float EventWidgetHeight = 80.0f;//军团活动高度

    #region Unity 

    private Button button_creat_army;
    private Button button_join_army;
    private Button button__return;

    private UI_JoinArmy_Creat _uiJoinArmyCreat;
    private UI_JoinArmy_Join _uiJoinArmyJoin;

    #endregion

    #region Language

    private Image image__Language_armymatch;
    private Image image__Language_armyred;
    private Image image__Language_armyhelp;
    private Text image__Language_buttoncreat;
    private Text image__Language_buttonjoin;
    private Text image__Language_TopTitle;

    #endregion

    #region IGuideIsUiReady

    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // The name argument is ignored. Readiness depends only on the GameObject's own active
        // flag, not on its parents.
        return CacheGameObject.activeSelf;
    }

    #endregion

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registered under the class name, which is the same key UI_OnDestroy removes.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_JoinArmy).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_JoinArmy).Name);
    }

    protected override void OnInitWindow()
    {
        // isAutoEnable is turned off here, and OnOpenWindow shows the window through
        // Logic_Main.Ui_main.ActiveUI_AfterTween.
        isAutoEnable = false;

        button_creat_army = transform.Find("button_creat_army").GetComponent<Button>();
        button_join_army = transform.Find("button_join_army").GetComponent<Button>();
        // button__return is bound to the child named button__close.
        button__return = transform.Find("button__close").GetComponent<Button>();

        // All three buttons share OnClick, which tells them apart by the clicked GameObject.
        UGUI_EventListener.Get(button_creat_army.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button_join_army.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Replies arrive as the negated request code, so the callbacks are keyed on the SC codes.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_LIST, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_CREATE, this);

        // The guide request is made only after the opening tween finishes.
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, delegate ()
        {
            RequestGuideSystem();
        });
    }


    private void OnClick(GameObject go)
    {
        if (go == button_creat_army.gameObject)
        {
            CreateArmy();
        }
        else if (go == button_join_army.gameObject)
        {
            // Join does not open a panel here. It shows the loading indicator and requests the
            // list, and MsgCallBack opens the join panel when the reply arrives.
            Session.ShowSmallLoading__WhenSendRequestToSever();
            Session.Send(MsgCode.CS_LEGION_LIST);
        }
        else if (go == button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_JoinArmy>();
        }
    }

    private void CreateArmy()
    {

        // The first time, the create panel is loaded asynchronously and cached, and OpenWindow
        // runs in the load callback. Later clicks reopen the cached instance.
        if (_uiJoinArmyCreat == null)
        {
            SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Army_CreatArmy", transform, delegate (GameObject creatarmy)
            {
                _uiJoinArmyCreat = creatarmy.GetComponent<UI_JoinArmy_Creat>();
                _uiJoinArmyCreat.OpenWindow();
            });
        }
        else
        {
            _uiJoinArmyCreat.OpenWindow();
        }
    }

    /// <summary>
    /// Called only from the SC_LEGION_LIST reply, so the guild list it shows has been refreshed
    /// first.
    /// </summary>
    private void JoinArmy()
    {
        // Uses the same lazy load and reuse as CreateArmy, for the join panel.
        if (_uiJoinArmyJoin == null)
        {
            SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Army_JoinArmy", transform, delegate (GameObject creatarmy)
            {
                _uiJoinArmyJoin = creatarmy.GetComponent<UI_JoinArmy_Join>();
                _uiJoinArmyJoin.OpenWindow();
            });
        }
        else
        {
            _uiJoinArmyJoin.OpenWindow();
        }

    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language_armymatch = transform.Find("Grid_Activity/ArmyLeague/Image_Activity_LeagueTitle").GetComponent<Image>();
        image__Language_armyred = transform.Find("Grid_Activity/ArmyRed/Image_Activity_RedTitle").GetComponent<Image>();
        image__Language_armyhelp = transform.Find("Grid_Activity/ArmyHelp/Image_Activity_HelpTitle").GetComponent<Image>();
        // Looks under button_creat_army and button_join_army, so OnInitWindow must already have
        // assigned them.
        image__Language_buttoncreat = button_creat_army.transform.Find("text__creat_army").GetComponent<Text>();
        image__Language_buttonjoin = button_join_army.transform.Find("text__join_army").GetComponent<Text>();
        image__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // SetLanguageImage is used for both Image and Text targets, each with its own language
        // key.
        SetLanguageImage(image__Language_armymatch, "102002");
        SetLanguageImage(image__Language_armyred, "102003");
        SetLanguageImage(image__Language_armyhelp, "102004");
        SetLanguageImage(image__Language_buttoncreat, "ArmyUI1002");
        SetLanguageImage(image__Language_buttonjoin, "ArmyUI1003");
        SetLanguageImage(image__Language_TopTitle, "ArmyUI1001");

    }

    public override void MsgCallBack(Packet pack)
    {
        // Only the two registered codes are handled; any other code falls through with no effect.
        switch (pack.Code)
        {
            case MsgCode.SC_LEGION_CREATE:
                // A create reply hides this entry window.
                CacheGameObject.SetActive(false);
                break;
            case MsgCode.SC_LEGION_LIST:
                JoinArmy();
                break;
        }
    }
}
