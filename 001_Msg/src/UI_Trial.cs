/*
 * Runs the tower-climb screen. It draws a 3D model from the "Scene_Tower" UI scene, which is
 * either the current floor's monster or, while a reward is pending, a clickable chest. It also
 * shows the first-clear player, the floor number, and buttons for challenge, rank, reward and
 * team. Opening creates the scene once and refreshes everything through UpdateTrialShow. Closing
 * disables the scene, and the team flow closes and later restores the screen through
 * ITeamTransfer. The rank button sends a request and opens the rank panel only when the
 * SC_RANK_INFO reply arrives in MsgCallBack.
 */
using DataBaseSpace;
using DataSupport;
using System;
using UI_Enum;
using UI_struct;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 逐鹿之道
/// </summary>
public class UI_Trial : UI_Behaviour_Language, IGuideIsUiReady, ITeamTransfer
{
    private Button button__return;
    private Button button__rank;
    private Button button__reward;
    private Button button__challenge;
    private Button button__team;
    private Text text__monster_info;
    private Text text__role_name;
    private Image[] image__FightingForce;
    private Text text__spirit_num;
    private GameObject monsterGameObject;
    private GameObject gameObject_firstpass;
    private GameObject gameObject__MonsterName;

    /// <summary>
    /// Child panels under "Reward" and "Rank"; OnOpenWindow hides both so they start closed each
    /// time the screen opens.
    /// </summary>
    private UI_Trial_Reward TrialReward;
    private UI_Trial_Rank TrialRank;

    void ITeamTransfer.TransferToTeam()
    {
        // Going to the team screen closes this window, which also disables the tower scene (see
        // OnCloseWindow).
        OnCloseWindow();
    }
    void ITeamTransfer.BackToOrign()
    {
        // Coming back re-activates the window and the tower scene directly, without running
        // OnOpenWindow again.
        this.gameObject.SetActive(true);
        ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("Scene_Tower");
    }
    string ITeamTransfer.GetTeamTranferUI()
    {
        return typeof (UI_Trial).Name;
    }
    UI_Enum.Team_TypeEnum ITeamTransfer.GeTeamTypeEnum()
    {
        return UI_Enum.Team_TypeEnum.None;
    }
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // The guide system counts this UI as ready only while its GameObject is active.
        return this.CacheGameObject.activeSelf;
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registration under the type name is paired with UnRegister in UI_OnDestroy, so the guide
        // system never keeps a destroyed window.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Trial).Name, this);
    }
    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        this.RequestGuideSystem();
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Trial).Name);
    }
    
    protected override void OnInitWindow()
    {
        // The window is not enabled automatically; UpdateTrialShow turns it on through
        // Logic_Main.Ui_main.ActiveUi_Dicrect.
        this.isAutoEnable = false;
        this.text__role_name = this.transform.Find("Main/FirstPass/text__role_name").GetComponent<Text>();
        this.text__monster_info = this.transform.Find("Main/MonsterName/text__monster_info").GetComponent<Text>();
        this.image__FightingForce = this.transform.Find("Main/FirstPass/FightingForce").GetComponentsInChildren<Image>(true);
        this.text__spirit_num = this.transform.Find("Main/text__spirit_num").GetComponent<Text>();
        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        button__challenge = transform.Find("Main/button__challenge").GetComponent<Button>();
        button__rank = transform.Find("Main/button__rank").GetComponent<Button>();
        button__reward = transform.Find("Main/button__reward").GetComponent<Button>();
        button__team = transform.Find("Main/button__team").GetComponent<Button>();
        this.gameObject_firstpass = this.transform.Find("Main/FirstPass").gameObject;
        this.gameObject__MonsterName = this.transform.Find("Main/MonsterName").gameObject;
        UGUI_EventListener.Get(button__return.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__rank.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__reward.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__challenge.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__team.gameObject).onClick = this.OnClick;
        TrialRank = transform.Find("Rank").GetComponent<UI_Trial_Rank>();
        TrialReward = transform.Find("Reward").GetComponent<UI_Trial_Reward>();
    }


    /// <param name="objects">填充对象的参数</param>
    protected override void OnOpenWindow(params object[] objects)
    {
        this.TrialReward.CacheGameObject.SetActive(false);
        this.TrialRank.CacheGameObject.SetActive(false);
        // The tower scene is created and positioned only on the first open; later opens reuse it,
        // and OnCloseWindow only disables it.
        if (!ClientSystem.Instance.GetSystem<System_UIScence>().HasCreat("Scene_Tower"))
        {
            GameObject obj = ClientSystem.Instance.GetSystem<System_UIScence>().CreatScence("Scene_Tower");
            obj.transform.position = new Vector3(1000, 1000, 1000);
            obj.transform.Find("Main Camera").transform.localPosition = new Vector3(-10.34f, 4.7f, 8.27f);
        }
        UpdateTrialShow();
    }

    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        ClientSystem.Instance.GetSystem<System_UIScence>().DisableScence("Scene_Tower");
    }

    private void UpdateTrialShow()
    {
        // While a reward is waiting to be claimed, the challenge button is hidden.
        this.button__challenge.gameObject.SetActive(!ClientDateBase.Instance().TrialData.CanGetReward);

        TrialData trialData = ClientDateBase.Instance().TrialData;
        // When the floor counter has gone past the last configured floor, it is clamped back by
        // one and the challenge button is hidden. For example, with 30 floors and ShinTowerCount
        // 31, the button is hidden and the count becomes 30.
        if (trialData.ShinTowerCount > ClientDateBase.Instance().TrialData.GetTotalInfo().Count)
        {
            this.button__challenge.gameObject.SetActive(false);
            trialData.UpdateTowerCount(trialData.ShinTowerCount - 1);
        }

        // This row is looked up after the clamp, so it always uses a floor that exists in the
        // total list.
        C_ShineTowerInfo currentInfo = ResMan.Instance.LoadCSV__ShineTowerInfo(trialData.ShinTowerCount);
        UpdateShowFirstPlayerInfo();
        this.gameObject__MonsterName.SetActive(!trialData.CanGetReward);
        // Replace swaps every "1" in the template, and only the level digit contains one;
        // MonsterLv 25 gives " Lv.25" in yellow.
        this.text__monster_info.text = ResMan.Instance.LoadCSV_Language(currentInfo.Name) + "<color=#fcff00> Lv.1</color>".Replace("1", currentInfo.MonsterLv.ToString());

        this.Text__Language_TowerNum.text = ResMan.Instance.LoadCSV_Language("TrialUI1002").Replace("%1", trialData.ShinTowerCount.ToString());
        UpdateShowCurrentPrefab(currentInfo);

        // The scene is enabled and the town loading screen is closed from this callback passed to
        // ActiveUi_Dicrect, not before it.
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, () =>
        {
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("Scene_Tower");
            Logic_Main.Instance.CloseTownLoadingIfNeed(ScenceTransferStateEnum.TowerBattle);
        });
    }

    private void UpdateShowFirstPlayerInfo()
    {
        // A first-clear fight power of 0 or less means there is no first-clear record, so the
        // whole block is hidden.
        this.gameObject_firstpass.SetActive(ClientDateBase.Instance().TrialData.FirstpassFightPower > 0);
        if (ClientDateBase.Instance().TrialData.FirstpassFightPower > 0)
        {
            text__role_name.text = ClientDateBase.Instance().TrialData.FirstpassPlayerName;
            UI_Behaviour_Helper.UpdatePowerShow(image__FightingForce, ClientDateBase.Instance().TrialData.FirstpassFightPower);
        }
    }



    /// <summary>
    /// Name of the prefab currently shown, so a refresh with the same model keeps the existing
    /// instance instead of reloading it.
    /// </summary>
    private string _last__PrefabName;
    private void UpdateShowCurrentPrefab(C_ShineTowerInfo info)
    {
        bool Is__NeedShowReward = ClientDateBase.Instance().TrialData.CanGetReward; //是否领取奖励
        string PrefabName = string.Empty;
        // A pending reward replaces the floor's monster with the "ChapterBox1" chest model.
        if (Is__NeedShowReward)
        {
            PrefabName = "ChapterBox1";
        }
        else
        {
            PrefabName = info.HeroPanelPrefab;
        }

        if (this.monsterGameObject != null)
        {
            // A model is destroyed and reloaded only when the prefab name changes. With no model
            // yet, the load always runs.
            if (_last__PrefabName == PrefabName) return;
            UnityEngine.Object.Destroy(this.monsterGameObject);
        }
        _last__PrefabName = PrefabName;

        GameObject gameObject = null;
        gameObject = ResMan.Instance.LoadFigure_Player(PrefabName);
        gameObject.transform.position = new Vector3(-4.89001f, 0.61999f, 1.89624f);
        gameObject.transform.rotation = new Quaternion(0, -0.4080384f, 0, 0.9129648f);
        // The position and rotation are set first; parenting with worldPositionStays false then
        // treats them as local to the tower scene.
        gameObject.transform.SetParent(ClientSystem.Instance.GetSystem<System_UIScence>().GetScence("Scene_Tower").transform, false);
        this.monsterGameObject = gameObject;

        if (Is__NeedShowReward)
        {
            // The chest gets UI_Trial_Boxer for the click-to-open logic. The BoxCollider is
            // required because Unity only calls OnMouseDown on objects that have a collider.
            monsterGameObject.AddComponent<UI_Trial_Boxer>();
            monsterGameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        }
    }

    private void OnClick(GameObject go)
    {
        if (go == this.button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Trial>();
        }
        else if (go == this.button__challenge.gameObject)
        {
            // The challenge request carries no body; the result is handled outside this class.
            Session.Send(MsgCode.CS_SHINTOWER);
        }
        else if (go == this.button__reward.gameObject)
        {
            this.TrialReward.OpenWindow();
        }
        else if (go == this.button__rank.gameObject)
        {
            // The small loading indicator shows until the reply. The callback is registered before
            // sending so the SC_RANK_INFO reply reaches MsgCallBack.
            Session.ShowSmallLoading__WhenSendRequestToSever();
            SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_RANK_INFO, this);
            Msg.CS_RankInfo cs = new Msg.CS_RankInfo()
            {
                rankId = Client_Define.Rank__TowerID,
            };
            Session.Send(MsgCode.CS_RANK_INFO, cs);

        }
        else if (go == this.button__team.gameObject)
        {
            UI_Team.UiTeamTransfer_Begin(this);
        }
    }
    public override void MsgCallBack(Packet pack)
    {
        short Code = pack.Code;
        if (Code == MsgCode.SC_RANK_INFO)
        {
            // The rank panel reads the stored rank list for the tower rank ID, so it opens only
            // from this reply and not directly on click.
            this.TrialRank.OpenWindow();
        }
    }


    private Text Text__Language_TopTitle;
    private Text Text__Language_Reward;
    private Text Text__Language_Rank;
    private Text Text__Language_Team;
    private Text Text__Language_Chanllenge;
    private Text Text__Language_FightingForceWords;
    private Text Text__Language_FirstPassWords;
    private Text Text__Language_TowerNum;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        Text__Language_Reward = button__reward.transform.Find("text__reward").GetComponent<Text>();
        Text__Language_Rank = button__rank.transform.Find("text__rank").GetComponent<Text>();
        Text__Language_Team = button__team.transform.Find("text__team").GetComponent<Text>();
        Text__Language_Chanllenge = button__challenge.transform.Find("text__challenge").GetComponent<Text>();
        Text__Language_FightingForceWords = transform.Find("Main/FirstPass/text__fightingForce").GetComponent<Text>();
        Text__Language_FirstPassWords = transform.Find("Main/FirstPass/text__firstPass").GetComponent<Text>();
        Text__Language_TowerNum = transform.Find("Main/text__towerNum").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // The language fields are looked up again on every language refresh before their text is
        // set.
        OnInitLanguageComponent();
        SetLanguageImage(Text__Language_TopTitle, "TrialUI1001");
        SetLanguageImage(Text__Language_Reward, "CommonUI1029");
        SetLanguageImage(Text__Language_Rank, "LadderUI1001");
        SetLanguageImage(Text__Language_Team, "CommonUI1030");
        SetLanguageImage(Text__Language_Chanllenge, "CommonUI1031");
        SetLanguageImage(Text__Language_FirstPassWords, "TrialUI1003");
        SetLanguageImage(Text__Language_FightingForceWords, "CommonUI1027");
        // The "Arena1012" template has its %1 filled with the fixed number 2.
        this.text__spirit_num.text = ResMan.Instance.LoadCSV_Language("Arena1012").Replace("%1", 2.ToString());
    }
}
