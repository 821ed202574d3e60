/*
 * Shows another player's profile card and turns its buttons into requests sent to the server about
 * that player. The window needs its player object from OnSetParamList before it opens or
 * registers, because every other method reads it. On open it asks the server for full details when
 * the object lacks them, then draws whatever data is already there. A property listener redraws
 * the card each time the player object raises event key 1. Any button click sends at most one
 * request and then closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_RoleInfo : UIWindow
{
    [SerializeField]
    private HMUIGroup buttonGroup;

    [SerializeField]
    private HMUIGroup uiGroup;

    [SerializeField]
    private GameObject[] campGOList;
    /// <summary>
    /// Filled once at init and read by UpdatePowerShow. The search includes inactive children, so
    /// images that start hidden are still found.
    /// </summary>
    private Image[] image__fightingForces;
    private PlayerVO playerVO;

    protected override void OnInitWindow()
    {
        image__fightingForces = base.transform.Find("RoleInfo/FightingForce").GetComponentsInChildren<Image>(true);

        buttonGroup.OnClick = OnClick;
    }

    protected override void OnSetParamList(params object[] objects)
    {
        // The first parameter must be a PlayerVO, or the cast throws. Open, register and
        // unregister all dereference this field, so it must be set first.
        playerVO = (PlayerVO)objects[0];
    }

    protected override void OnOpenWindow()
    {
        // With partial data the request goes out, but updateDisplay below still runs at once on
        // what is loaded.
        if (!playerVO.IsFullInfo)
        {
            Debug.Log("[Msg] MsgCode.CS_GET_PLAYERINFO, playerId:" + playerVO.playerId);
            Packet packet = new Packet(MsgCode.CS_GET_PLAYERINFO);
            Msg.CS_GetPlayerInfo cS_GetPlayerInfo = new Msg.CS_GetPlayerInfo();
            cS_GetPlayerInfo.roleId = playerVO.playerId;
            packet.WriteProtobuf(cS_GetPlayerInfo);
            Session.Send(packet);
        }

        updateDisplay();
    }

    protected override void OnRegistWindow()
    {
        // Uses the same key and method as OnUnRegistWindow, so that removal matches this
        // registration exactly.
        playerVO.AddListener(1, OnPlayerProChange);
    }

    protected override void OnUnRegistWindow()
    {
        playerVO.RemoveListener(1, OnPlayerProChange);
    }

    private void OnPlayerProChange(object param)
    {
        updateDisplay();
    }

    private void updateDisplay()
    {
        // The two camp objects are exclusive: camp 0 shows index 0, and any other value, including
        // negatives, shows index 1.
        campGOList[0].SetActive(playerVO.camp == 0);
        campGOList[1].SetActive(playerVO.camp != 0);

        // A capacity of 0 skips the update, so the power images keep whatever they showed before.
        if (playerVO.capacity != 0)
        {
            UI_Behaviour_Helper.UpdatePowerShow(image__fightingForces, playerVO.capacity);
        }

        // For vipLv 5 and lv 30, the entries become "Sprites/Number/VipLevel_big/5" and "Lv.30".
        // The legion name is worked out early but added last.
        HMDataProvider hMDataProvider = new HMDataProvider();
        hMDataProvider.Add("Sprites/Number/VipLevel_big/" + playerVO.vipLv);
        hMDataProvider.Add(GamePathUtil.GetHeroIconPath(playerVO.heroId));
        // A null or empty legion name falls back to the localized text under key "RoleInfo1006".
        string legionName = (!string.IsNullOrEmpty(playerVO.legionName)) ? playerVO.legionName.ToString() : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("RoleInfo1006", false, false);
        hMDataProvider.Add(playerVO.playerName);
        hMDataProvider.Add("Lv." + playerVO.lv);
        hMDataProvider.Add(playerVO.playerId.ToString());
        hMDataProvider.Add(legionName);
        uiGroup.SetData(hMDataProvider);
        // The team-invite button shows only while the local player is in a team. The 1/0
        // comparison equals IsInTeam itself.
        buttonGroup.GetUI("button__group").gameObject.SetActive(((ClientDateBase.Instance()._GroupData.IsInTeam ? 1 : 0) != 0));
    }

    private void OnClick(GameObject go, object _param)
    {
        // Buttons are matched by GameObject name. An unmatched name sends nothing but still
        // reaches CloseWindow.
        string name = go.name;
        if (name == "button__check")
        {
            // The check button only shows a tip. Nothing is sent.
            ErrorDialog.ShowTips_Language("ErrorDes255");
        }
        else if (name == "button__talking")
        {
            UIManager.Instance.OpenUi<UI_Talking>(playerVO.playerId, playerVO.playerName);
        }
        else if (name == "button__addfriend")
        {
            int nProtNum = 368;
            Msg.CS_AddFriendNotfy cS_AddFriendNotfy = new Msg.CS_AddFriendNotfy();
            cS_AddFriendNotfy.roleId = playerVO.playerId;
            Session.Send((short)nProtNum, cS_AddFriendNotfy);
            ErrorDialog.ShowTips_Language("FriendUI1020");
        }
        else if (name == "button__armyinvitation")
        {
            // The unlock test uses the target player's level, not the local player's. If the
            // target has not unlocked the army feature, only a tip is shown and no invite is sent.
            if (!FunctionOpenUtil.CheckPlayerFunctionCanOpen(typeof(UI_Army_Main).Name, playerVO.lv))
            {
                ErrorDialog.ShowTips_Language("RoleInfo1008");
            }
            else
            {
                int nProtNum2 = 1143;
                Msg.CS_LegionInvite cS_LegionInvite = new Msg.CS_LegionInvite();
                cS_LegionInvite.targetRoleId = playerVO.playerId;
                Session.Send((short)nProtNum2, cS_LegionInvite);
                ErrorDialog.ShowTips_Language("RoleInfo1007");
            }
        }
        else if (name == "button__pk")
        {
            int nProtNum3 = 820;
            Msg.CS_Fight_Compare cS_Fight_Compare = new Msg.CS_Fight_Compare();
            cS_Fight_Compare.targetRoleId = playerVO.playerId;
            Session.Send((short)nProtNum3, cS_Fight_Compare);
        }
        else if (name == "button__kill")
        {
            // Only the strike request shows the small loading indicator before it is sent.
            Session.ShowSmallLoading__WhenSendRequestToSever();
            int nProtNum4 = 769;
            Msg.CS_Fight_Strike cS_Fight_Strike = new Msg.CS_Fight_Strike();
            cS_Fight_Strike.roleId = playerVO.playerId;
            Session.Send((short)nProtNum4, cS_Fight_Strike);
        }
        else if (name == "button__group")
        {
            int nProtNum5 = 2657;
            Msg.CS_TeamInvite cS_TeamInvite = new Msg.CS_TeamInvite();
            cS_TeamInvite.targetId = playerVO.playerId;
            Session.Send((short)nProtNum5, cS_TeamInvite);
        }

        // Runs after every branch, so each click closes the profile card.
        CloseWindow();
    }
}
