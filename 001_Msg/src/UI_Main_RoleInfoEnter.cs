/*
 * Shows a player's icon, name and level from the PlayerVO passed first to OnOpenWindow. If that
 * object is not yet complete, it asks the server for the full record with CS_GET_PLAYERINFO. The
 * level text follows later changes through a listener that the register hooks add and remove. The
 * check button closes this window and opens UI_RoleInfo with the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using DataTable;
using Msg;
using ProtoBuf;

public class UI_Main_RoleInfoEnter : UI_Behaviour_Language
{
  
	private Image image__role_icon;

	private Text text__role_name;

	private Text text__role_level;

	private Button button__check;

    private PlayerVO playerVO;


    protected override void OnInitWindow()
    {
        base.OnInitWindow();

        image__role_icon = transform.Find ("RoleInfo/IconMask/image__role_icon").GetComponent<Image> ();
		text__role_name = transform.Find ("RoleInfo/text__role_name").GetComponent<Text> ();
		text__role_level = transform.Find ("RoleInfo/text__role_level").GetComponent<Text> ();
		button__check = transform.Find ("button__check").GetComponent<Button> ();
		UGUI_EventListener.Get (button__check.gameObject).onClick = OnClick;
	}

	private void OnClick(GameObject go)
	{
		if (go == button__check.gameObject) {
            // The window closes first; the PlayerVO kept in the field is what UI_RoleInfo
            // receives.
            CloseWindow(true, true);
            UINewManager.OpenWindow<UI_RoleInfo>(playerVO);
		}
	}

	protected override void OnOpenWindow( params object[] objects)
	{
		base.OnOpenWindow (objects);
        // objects[0] must be a PlayerVO. The register hooks add or remove the listener only when
        // playerVO is set.
        playerVO = (PlayerVO)objects[0];

        // The request is only sent here. Name and level are drawn from the current object right
        // away, and later updates come through the listener.
        if (!playerVO.IsFullInfo)
        {
            Packet pack = new Packet(MsgCode.CS_GET_PLAYERINFO);
            CS_GetPlayerInfo info = new CS_GetPlayerInfo();
            info.roleId = playerVO.playerId;
            pack.WriteProtobuf(info);
            Session.Send(pack);
        }

		// The icon comes from the hero table entry for heroId; it is not stored on the player.
		image__role_icon.overrideSprite = ResMan.Instance.LoadIcon_Hero (ResMan.Instance.LoadCSV_HeroInfo (playerVO.heroId).HeroIcon);
		text__role_name.text = playerVO.playerName;
		updateDisplay();
	}

	protected override void OnRegistWindow ()
	{
		base.OnRegistWindow ();
        if (playerVO != null)
        {
            // The handler registered on this field redraws the level text.
            playerVO.AddListener(PlayerFieldEnum.name, OnPlayerProChange);
        }
	}

	protected override void OnUnRegistWindow ()
	{
		base.OnUnRegistWindow ();
        if (playerVO != null)
        {
            playerVO.RemoveListener(PlayerFieldEnum.name, OnPlayerProChange);
        }
	}
  

    void updateDisplay()
    {
        text__role_level.text = "Lv." + playerVO.lv;
    }

    void OnPlayerProChange(object param)
    {
        updateDisplay();
    }
}
