/*
 * Drives the login window. On open it clears session and client state, loads a background canvas,
 * builds one toggle per entry in the server login list and opens the notice window. Each server
 * toggle writes its address and port back into Ipdress and Port, so the toggle that is on at click
 * time decides where TcpManager connects. GameConfigPVO.useSDKLogin picks between two modes: SDK
 * mode calls PluginMan.Login and sends the packet stored by SetUID, and account mode sends a
 * CS_Login built from the input field. Both send only after message -9 arrives, and a later
 * SC_RANDOM_NAME reply moves the game to the role creation stage.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;


/// <summary>
/// 登陆界面控制脚本 非生命周期控制脚本          生命周期 服务器连接         当点击了登陆时到游戏退出
/// </summary>
public class UI_Login : UIWindow ,IMsgCallBack
{
    //服务器连接 控件
    UnityEngine.UI.Button button__login;
    UnityEngine.UI.Button button__notice;
    UnityEngine.UI.InputField input__frame;
    UnityEngine.UI.Button button__google;
   
    //以下为 控件 文字的显示隐藏
    UnityEngine.UI.Text text_Language_TopTitle;
    UnityEngine.UI.Text text_Language_login;
    UnityEngine.UI.Text text_Language_facebook;
    UnityEngine.UI.Text text_Language_Goggle;
    UnityEngine.UI.Text text_Language_account;
    UnityEngine.UI.Text text__Language_Noticeword;
    UnityEngine.UI.Image image_Logo;

    UI_Notice scripte_UiNotice;

    GameObject UpdateWords;

    public static UI_Login Instance;
    /// <summary>
    /// 发送服务器IP             (由子节点给出) 
    /// </summary>
    private string ipdress;
    /// <summary>
    /// Written by UI_Login_PortController when its toggle turns on and read when connecting. It
    /// holds the address of the last selected server, or null if no server was ever selected.
    /// </summary>
    public string Ipdress
    {
        set
        {
            ipdress = value;
        }
        get
        {
            return ipdress;
        }
    }
    /// <summary>
    /// 服务器端口                (由子节点给出) 
    /// </summary>
    private int port;
    public int Port
    {
        set
        {
            port = value;
        }
        get
        {
            return port;
        }
    }

    /// <summary>
    /// Read once in OnInitWindow. It decides which controls UpdateUi shows and which path
    /// OnButtonClick and SendLogin take.
    /// </summary>
    bool use_sdk;
    protected override void OnInitWindow()
    {
        use_sdk = SingletonGeneric<GameConfigPVO>.Instance.useSDKLogin;
        Instance = this;
        // Activates every direct child before the lookups below. UpdateWords is then shown
        // explicitly until InitTheSeverUI hides it at the end of opening.
        ShowChild(true);
        text_Language_TopTitle  = transform.Find("ports/text__portwords").GetComponent<Text>();
        text_Language_login     = transform.Find("Login/button__login/text__word").GetComponent<Text>();
        text_Language_facebook  = transform.Find("Platform/button__facebook/text__facebook").GetComponent<Text>();
        text_Language_Goggle    = transform.Find("Platform/button__google/text__google").GetComponent<Text>();
        text_Language_account   = transform.Find("Login/text__word").GetComponent<Text>();
        text__Language_Noticeword = transform.Find("button__notice/text__word").GetComponent<Text>();
        image_Logo              = transform.Find("bg/Logo").GetComponent<Image>();

        button__login = transform.Find("Login/button__login").GetComponent<Button>();
        input__frame = transform.Find("Login/input__frame").GetComponent<InputField>();
        button__notice = transform.Find("button__notice").GetComponent<Button>();
        UpdateWords = transform.Find("UpdateWords").gameObject;
        UpdateWords.SetActive(true);
        button__google = transform.Find("Platform/button__google").GetComponent<Button>();
        // All three buttons share one handler, which tells them apart by comparing the clicked
        // GameObject.
        UGUI_EventListener.Get(button__login.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__notice.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__google.gameObject).onClick = OnButtonClick;
    }
    protected override void OnOpenWindow()
    {

        // The background loads asynchronously, and the rest of OnOpenWindow does not wait for it.
        // The callback keeps world position when parenting under cacheUIRoot, and CacheType.Scene
        // ties the cached asset to the scene.
        SingletonGeneric<LoaderManager>.Instance.LoadAssetAsync(AssetType.UI, "Canvas_Background", typeof(GameObject),(_asset,_param)=> {
            GameObject go = GameObject.Instantiate(_asset) as GameObject;
            go.name = "Canvas_RandomBackground";
            go.SetParent(UINewManager.cacheUIRoot, true);
        }, _cacheType: CacheType.Scene);
        // Reset runs before the UI is built, so each login starts from an empty session, client
        // database, system set and guide state.
        Reset();
        //更新界面信息
        UpdateUi();
        InitTheSeverUI();
        UpdateShowLanguage();
        GameUtil.ForceClipping(base.gameObject);
    }
    //界面显示更新
    private void ShowChild(bool visble)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;
            go.SetActive(visble);
        }
    }

    private void UpdateUi()
    {
        // Account mode shows the input, the login button and the account label, and SDK mode shows
        // only the google button. The input is prefilled with the username that SendLogin saved on
        // an earlier login.
        input__frame.gameObject.SetActive(!use_sdk);
        button__login.gameObject.SetActive(!use_sdk);
        button__google.gameObject.SetActive(use_sdk);
        text_Language_account.gameObject.SetActive(!use_sdk);
        input__frame.text = PlayerPrefs.GetString("username");
        AudioManager.Instance.PlayBG("TopoftheWorld");
    }
    /// <summary>
    /// 刷新界面 服务器列表
    /// </summary>
    void InitTheSeverUI()
    {
        // Adds one port widget per SeverLoginList entry, in list order. SetUI_Login runs before
        // anything can fire the toggle, because the controller writes its address and port back
        // into this window.
        for (int i = 0; i < SingletonGeneric<DataManager>.Instance.SeverLoginList.Count; i++)
        {
            GameObject go = null;
            go = SingletonGeneric<ResMan>.Instance.AddUI("Widget_UI_Login_Port", transform.Find("ports/ScrollRect/toggle_group__port"), false);
            go.name = "port";
            go.GetComponent<UI_Login_PortController>().SetUI_Login(this);
            go.GetComponent<UI_Login_PortController>().SetUpDateShow(SingletonGeneric<DataManager>.Instance.SeverLoginList[i].Ip, SingletonGeneric<DataManager>.Instance.SeverLoginList[i].PortID, SingletonGeneric<DataManager>.Instance.SeverLoginList[i].NameID);
            // All port toggles share the parent's ToggleGroup, so only one server can be on at a
            // time.
            go.transform.Find("toggle__port").GetComponent<Toggle>().group = go.transform.parent.GetComponent<ToggleGroup>();
            // The first entry is switched on as the default server. Its controller pushes the
            // address and port here from Start, because that toggle was on before its listener
            // existed.
            if (i == 0)
            {
                go.transform.Find("toggle__port").GetComponent<Toggle>().isOn = true; 
            }

        }

        // The notice is opened at once and moved to the last sibling so it draws on top. The
        // notice button later reopens this same instance.
        scripte_UiNotice = SingletonGeneric<ResMan>.Instance.LoadUI<UI_Notice>("UI_Notice", false, true);
        scripte_UiNotice.transform.SetAsLastSibling();
        scripte_UiNotice.OpenWindow();
        UpdateWords.SetActive(false);
    }
    /// <summary>
    /// 刷新界面 显示文字
    /// </summary>
    private void UpdateShowLanguage()
    {
        SetLanguageImage(text_Language_TopTitle,  "LoginUI1001");
        SetLanguageImage(text_Language_login,     "LoginUI1003");
        SetLanguageImage(text_Language_facebook,  "LoginUI1004");
        SetLanguageImage(text_Language_Goggle,    "LoginUI1005");
        SetLanguageImage(text_Language_account,   "LoginUI1002");
        SetLanguageImage(text__Language_Noticeword, "MainUI1018");
        SetLanguageImage(image_Logo,              "101001");
    }
    /// <summary>
    /// 按钮回调函数
    /// </summary>
    /// <param name="go"></param>
    private void OnButtonClick(GameObject go)
    {
        // The login and google buttons both come here and show the small loading indicator.
        // Account mode only connects at this point; the login message itself goes out in SendLogin
        // once the connect-success code arrives.
        if (go == button__login.gameObject ||
            go == button__google.gameObject)
        {
            Session.ShowSmallLoading(true);
            if (use_sdk)
                PluginMan.Instance.Login();
            else
                TcpManager.Instance.Connect(Ipdress, Port);
        }
        else if (go == button__notice.gameObject)
        {
            scripte_UiNotice.OpenWindow();
        }
    }
    #region 继承接口
    /// <summary>
    /// MsgCallBack treats this code as the connect-success signal and answers it with SendLogin.
    /// </summary>
    const short ConnectSuccessMsgId = -9;
    /// <summary>
    /// 可以检测的消息
    /// </summary>
    protected override void OnRegistWindow()
    {
        // Both codes are added here and removed with the same codes in OnUnRegistWindow.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(ConnectSuccessMsgId, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_RANDOM_NAME, this);
    }
    //未检测的消息
    protected override void OnUnRegistWindow()
    {
        SingletonGeneric<MsgManager>.Instance.RemoveMsgCallBack(ConnectSuccessMsgId);
        SingletonGeneric<MsgManager>.Instance.RemoveMsgCallBack(MsgCode.SC_RANDOM_NAME);
    }
    /// <summary>
    /// 检测的接口
    /// </summary>
    public bool msgCallBack__doNotCheckUi { set; get; }
    /// <summary>
    /// 能否进行消息检查
    /// </summary>
    public bool CanCallBack()
    {
        // Returns true in every case, so registered messages are handled whatever state the window
        // is in.
        return true;
    }
    /// <summary>
    /// 消息检测开始
    /// </summary>
    /// <param name="pack"></param>
    public void MsgCallBack(Packet pack)
    {
        // Only the two registered codes are acted on, and any other code falls through without
        // effect.
        short _packID = pack.Code;

        if (_packID == MsgCode.SC_RANDOM_NAME)
            CreatRole(pack);
        else if (_packID == ConnectSuccessMsgId)
            SendLogin();
    }
    #endregion
    /// <summary>
    /// Set by SetUID. While it is null, SDK-mode SendLogin returns without sending anything.
    /// </summary>
    Packet sdk_packet;
    /// <summary>
    /// 发送登陆
    /// </summary>
    void SendLogin()
    {
        if (use_sdk)
        {
            if (sdk_packet == null)
                return ;
            Session.Send(sdk_packet);
        }
        else
        {
            // An empty account name shows Login1001 and sends nothing. Otherwise the name is saved
            // before sending, so UpdateUi can prefill it next time.
            if (input__frame.text == string.Empty)
            {
                MessageBox.ShowMessage_Language("Login1001");
                return;
            }
            PlayerPrefs.SetString("username", input__frame.text);
            PlayerPrefs.Save();

            Msg.CS_Login protoBody = new Msg.CS_Login();
            protoBody.password = "123456";
            protoBody.username = input__frame.text;
            // The local client version goes with the username in CS_LOGIN.
            protoBody.version = SingletonGeneric<VersionManager>.Instance.LocalVersion;
            Session.Send(MsgCode.CS_LOGIN, protoBody);
        }
    }




    /// <summary>
    /// 接收消息
    /// </summary>
    /// <param name="pack"></param>
    void CreatRole(Packet pack)
    {
        // Reads the proposed player name, preloads five role-action effects, and then changes to
        // CreateRoleStage with that name.
        Msg.SC_RandomName recvData = pack.ReadProtobuf<Msg.SC_RandomName>();
        SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction");
        SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction_01");
        SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect11008_RoleAction_02");
        SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect12004_RoleAction");
        SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SkillEffect12004_RoleAction_01");
        MainGame.Instance.ChangeStage<CreateRoleStage>(recvData.playerName);

    }
    /// <summary>
    /// 连接服务器
    /// </summary>
    /// <param name="packet"></param>
    public void SetUID(Packet packet)
    {
        // The packet is stored before Connect, so it is already in place when the -9 callback
        // reaches SendLogin in SDK mode.
        sdk_packet = packet;
        TcpManager.Instance.Connect(Ipdress,Port);
    }

    /// <summary>
    /// 重置
    /// </summary>
    void Reset()
    {
        // Clears the session, client database, client systems and guide, in that order.
        SingletonGeneric<Session>.Instance.Clear();
        ClientDateBase.Reset();
        ClientSystem.Instance.Clear();
        SingletonGeneric<GuideMan>.Instance.Reset();
    }

    protected override void OnSetParent()
    {
        // The parent type is set before the base call, so the base logic places the window on the
        // base canvas.
        this.mParentType = UIParentEnum.BaseCanvas;
        base.OnSetParent();
    }
}
