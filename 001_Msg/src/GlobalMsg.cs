/*
 * Handles connection-level events and the general error reply. Server errors first pass through
 * proc__ui_main_error, which can answer some codes by sending a new request in place of showing a
 * tip. Codes -1 and -3 map to the disconnect and cannot-connect message boxes. Disconnect returns
 * to the login stage once its box is closed.
 */
using UnityEngine;
using ProtoBuf;
using Msg;

public class GlobalMsg : IMsgProcesser
{
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_ERROR,OnMessage_ERROR),//主要的错误处理
            new MsgRegistInfo(-1,OnMessage_DISCONNECT),
            new MsgRegistInfo(-3,OnMessage_CANNOTCONNECT),
            new MsgRegistInfo(MsgCode.S_VIP_FREE_TIME,OnMessage_FreeVipTimeEnd),
        };
    }

	void OnMessage_ERROR(Packet pack)
	{
		if(!proc__ui_main_error(pack.ErrorCode))
		{
			ErrorDialog.ShowTips_ErrorCode (pack.ErrorCode);
		}
	}
	/// <summary>
	/// Returns true when the error is answered here and the generic tip is skipped. A VIP-status
	/// error sends CS_LEGION_APPLY with no body, and a VIP-exp shortfall requests the VIP shop
	/// list. Stamina or coin shortfalls only turn off auto play and still return false, so the tip
	/// still appears.
	/// </summary>
	private bool proc__ui_main_error(int errCode)
	{
		if (errCode == (int)ERROR_CODE.ERR_PLAYER_STATUS_IS_VIP) 
		{
			Session.Send (MsgCode.CS_LEGION_APPLY,null);
			return true;
		}
        if (errCode == (int)ERROR_CODE.ERR_VIP_EXP_INSUFFICIENT)
        {
            Msg.CS_ShopItems send = new CS_ShopItems();
            send.shopId = Client_Define.ShopID_Vip;
            Session.Send(MsgCode.CS_SHOP_LIST, send);
            return true;
        }
		if (errCode == (int)ERROR_CODE.ERR_PHYSICAL_STRENGTH_INSUFFICIENT)
		{
			AuToPlay_Manager.IsAutoPlay = false;
		} 
        if (errCode == (int)ERROR_CODE.ERR_COIN_INSUFFICIENT)
        {
            AuToPlay_Manager.IsAutoPlay = false;
        }
        return false;
	}

    void OnMessage_CANNOTCONNECT(Packet pack)
    {
        MessageBox.ShowMessage(ResMan.Instance.LoadCSV_Language("Main1022"));
    }

    void OnMessage_DISCONNECT(Packet pack)
    {
        MessageBox.ShowMessage(ResMan.Instance.LoadCSV_Language("Main1020"), delegate (bool isbool) 
        {
            MainGame.Instance.ChangeStage<LoginStage>();
        });
    }

    void OnMessage_FreeVipTimeEnd(Packet pack)
    {
        ClientDateBase.Instance()._VipData.ResetVipLv();
    }
   
}
