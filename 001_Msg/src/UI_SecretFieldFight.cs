/*
 * Pre-battle window for one secret-field event, opened with a MonsterVO. It asks the server for
 * that event's state with CS_SecretEventInfo, then draws our heroes, the enemy monsters, team
 * member names and fight power from SecretFieldSTable. The first draw happens right after the
 * request, using whatever the table already holds, and table events 101 and 102 redraw the window
 * later. Fight sends CS_SecretHandlerEvent and closes the window. Form hands the window to UI_Team
 * through the ITeamTransfer methods, which hide it and later restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SecretFieldFight : UIWindow, ITeamTransfer
{

    [SerializeField]
    private HMUIGroup mPlayerGroup1;
    [SerializeField]
    private HMUIGroup mPlayerGroup2;
    [SerializeField]
    private FightForceIcon mFightForce1;
    [SerializeField]
    private FightForceIcon mFightForce2;
    [SerializeField]
    private GameObject mBtnFight;
    [SerializeField]
    private GameObject mBtnForm;
    [SerializeField]
    private Text mTxtTitle;
    [SerializeField]
    private Text mFightCost;
    [SerializeField]
    private HMUIGroup mTextList;

    private MonsterVO mMonsterVo;
    private SecretFieldSTable secretFieldSTable;

    protected override void OnSetParamList(params object[] objects)
    {
        // Without arguments, mMonsterVo keeps its previous value. OnOpenWindow dereferences it, so
        // a MonsterVO must be supplied before the first open.
        if (objects != null && objects.Length > 0)
        {
            mMonsterVo = (MonsterVO)objects[0];
        }
    }

    protected override void OnSetParent()
    {
        // The parent type is set before the base call, so the base call runs with this value.
        mParentType = UIParentEnum.BaseCameraCanvas;
        base.OnSetParent();
    }

    protected override void OnInitWindow()
    {
        secretFieldSTable = DataManager.GetTable<SecretFieldSTable>();
    }

    protected override void OnOpenWindow()
    {
        mTxtTitle.text = ResMan.Instance.LoadCSV_Language(mMonsterVo.monsterName);
        const int msgID = 1362;
        Msg.CS_SecretEventInfo msg = new Msg.CS_SecretEventInfo();
        msg.eventId = mMonsterVo.eventId;
        // The reply is not awaited. updateDipslay draws the current table data now, and
        // OnGetPointInfo redraws once events 101 or 102 fire.
        Session.Send(msgID, msg);
        updateDipslay();
    }

    private void updateDipslay()
    {
        EventCVO eventCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<EventCTable>().Get(mMonsterVo.eventId);
        // The event's spirit cost replaces %1 in the Story1001 text.
        mFightCost.text = ResMan.Instance.LoadCSV_Language("Story1001").Replace("%1", eventCvo.spiritNeed.ToString());

        SecretFieldSTable secretFieldSTable = DataManager.GetTable<SecretFieldSTable>();
        // pointVo can be null. In that case every enemy slot is hidden and both fight powers show
        // 0.
        SecretPointInfo pointVo = secretFieldSTable.GetPointInfo(mMonsterVo.eventId);

        HMDataProvider teamProvider1 = new HMDataProvider();
        SecretHeroInfo[] ourHeroList = secretFieldSTable.GetOurHeroList();
        // There is one slot per group member. Slots beyond the hero array, or holding a null hero,
        // get VisibleFalse.
        for (int i = 0; i < mPlayerGroup1.size; i++)
        {
            if (i < ourHeroList.Length)
            {
                SecretHeroInfo heroInfo = ourHeroList[i];
                if (heroInfo != null)
                {
                    string iconPath = GamePathUtil.GetHeroIconPath(heroInfo.id);
                    HMDataProvider provider = new HMDataProvider();
                    provider.Add(iconPath);
                    // Health fraction example: hp 30 of maxhp 120 gives 0.25. The float cast makes
                    // this floating-point division, so the result is not truncated to 0.
                    provider.Add((float)heroInfo.hp / heroInfo.maxhp);

                    teamProvider1.Add(provider);
                }
                else
                {
                    teamProvider1.Add(HMDataProviderEnum.VisibleFalse);
                }
            }
            else
            {
                teamProvider1.Add(HMDataProviderEnum.VisibleFalse);
            }
        }
        mPlayerGroup1.SetData(teamProvider1);

        HMDataProvider textProvider = new HMDataProvider();
        // Order matters: three names first, then three Enable/Disable flags, where member i gets
        // Disable when IsTeamPlayerDead(i) is true.
        textProvider.Add(secretFieldSTable.GetTeamPlayerName(0));
        textProvider.Add(secretFieldSTable.GetTeamPlayerName(1));
        textProvider.Add(secretFieldSTable.GetTeamPlayerName(2));
        textProvider.Add(IsTeamPlayerDead(0) ? HMDataProviderEnum.Disable : HMDataProviderEnum.Enable);
        textProvider.Add(IsTeamPlayerDead(1) ? HMDataProviderEnum.Disable : HMDataProviderEnum.Enable);
        textProvider.Add(IsTeamPlayerDead(2) ? HMDataProviderEnum.Disable : HMDataProviderEnum.Enable);
        mTextList.SetData(textProvider);

        HMDataProvider teamProvder2 = new HMDataProvider();
        for (int i = 0; i < mPlayerGroup2.size; i++)
        {
            if (pointVo == null)
            {
                teamProvder2.Add(HMDataProviderEnum.VisibleFalse);
            }
            else
            {
                if (i < pointVo.monsterList.Length)
                {
                    SecretHeroInfo heroInfo = pointVo.monsterList[i];
                    if (heroInfo != null)
                    {
                        HMDataProvider provider = new HMDataProvider();
                        string iconPath = GamePathUtil.GetMonsterIconPath(heroInfo.id);
                        provider.Add(iconPath);
                        provider.Add((float)heroInfo.hp / heroInfo.maxhp);
                        teamProvder2.Add(provider);
                    }
                    else
                    {
                        teamProvder2.Add(HMDataProviderEnum.VisibleFalse);
                    }
                }
                else
                {
                    teamProvder2.Add(HMDataProviderEnum.VisibleFalse);
                }
            }
        }
        mPlayerGroup2.SetData(teamProvder2);


        if (pointVo != null)
        {
            mFightForce1.SetData(secretFieldSTable.GetOurFightValue());
            mFightForce2.SetData(pointVo.monsterFightForce);
        }
        else
        {
            mFightForce1.SetData(0);
            mFightForce2.SetData(0);
        }

        // Only team members who are not the leader lose the fight button; solo players and leaders
        // keep it.
        if (ClientDateBase.Instance()._GroupData.IsInTeam && !ClientDateBase.Instance()._GroupData.IsTeamLeader)
        {
            mBtnFight.SetActive(false);
        }
        else
        {
            mBtnFight.SetActive(true);
        }
    }

    private bool IsTeamPlayerDead(int index)
    {
        SecretFormationInfo[] formationInfos = DataManager.GetTable<SecretFieldSTable>().GetOurFormation();
        // Outside a team, no index counts as dead.
        if (!ClientDateBase.Instance()._GroupData.IsInTeam)
        {
            return false;
        }

        // An index at or beyond the team's member count counts as alive.
        if (ClientDateBase.Instance()._GroupData.GetMyTeam().TeamGroupInfoList.Count <= index)
        {
            return false;
        }

        // A member is dead only when a formation entry exists at that index and reports all its
        // heroes dead.
        return formationInfos.Length > index && formationInfos[index] != null && formationInfos[index].isAllHeroDead;
    }

    protected override void OnRegistWindow()
    {
        UGUI_EventListener.Get(mBtnFight).onClick = OnFightClick;
        UGUI_EventListener.Get(mBtnForm).onClick = OnFormClick;
        // Both event ids trigger the same redraw, and the same pair is removed in
        // OnUnRegistWindow.
        secretFieldSTable.AddListener(101, OnGetPointInfo);
        secretFieldSTable.AddListener(102, OnGetPointInfo);
    }

    protected override void OnUnRegistWindow()
    {
        UGUI_EventListener.Get(mBtnFight).onClick = null;
        UGUI_EventListener.Get(mBtnForm).onClick = null;
        secretFieldSTable.RemoveListener(101, OnGetPointInfo);
        secretFieldSTable.RemoveListener(102, OnGetPointInfo);
    }

    private void OnGetPointInfo(object _param)
    {
        updateDipslay();
    }

    private void OnFightClick(GameObject go)
    {
        SecretFieldSTable secretFieldSTable = ClientDateBase.Instance().SecretTable;
        // With no heroes fielded, no fight request is sent; the formation screen opens instead.
        if (secretFieldSTable.GetOurHeroCount() == 0)
        {
            OnFormClick(null);
            return;
        }
        const int msgID = 1363;
        Msg.CS_SecretHandlerEvent msg = new Msg.CS_SecretHandlerEvent();
        msg.eventId = mMonsterVo.eventId;
        Session.Send(msgID, msg);
        CloseWindow();
    }

    private void OnFormClick(GameObject go)
    {
        // Hands this window to UI_Team as the ITeamTransfer implementation.
        UI_Team.UiTeamTransfer_Begin(this);
    }

    public void TransferToTeam()
    {
        gameObject.SetActive(false);
    }

    public void BackToOrign()
    {
        gameObject.SetActive(true);
        Logic_Main.Ui_main.SetUIMainState(true);
        // Returning also shows the main UI and re-enables the scene's main camera.
        ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
    }

    public string GetTeamTranferUI()
    {
        // Gives the window's class name, "UI_SecretFieldFight".
        return typeof(UI_SecretFieldFight).Name;
    }

    public UI_Enum.Team_TypeEnum GeTeamTypeEnum()
    {
        // The team type follows current membership: players in a team get GroupSecret, solo
        // players get SingleSecret.
        return ClientDateBase.Instance()._GroupData.IsInTeam ? UI_Enum.Team_TypeEnum.GroupSecret : UI_Enum.Team_TypeEnum.SingleSecret;
    }
}
