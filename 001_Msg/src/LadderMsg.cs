/*
 * Applies ladder arena replies to LadderData, PlayerInfoData, CurrencyData and BagData.
 * GetMsgCodes maps five codes. Info, box list, box award and pay count each decode their own
 * message. The cancel-matching handler has an empty body.
 */
using UnityEngine;
using System;
using ProtoBuf;
using Msg;

public class LadderMsg : IMsgProcesser
{
	public LadderMsg ()
	{

	}

	public MsgRegistInfo[] GetMsgCodes ()
	{
		return new MsgRegistInfo[] {
			
			new MsgRegistInfo(MsgCode.SC_LADDER_INFO,Info),
			new MsgRegistInfo(MsgCode.SC_LADDER_BOX_LIST,BoxList),
			new MsgRegistInfo(MsgCode.SC_LADDER_BOX_AWARD,BoxAward),
            new MsgRegistInfo(MsgCode.SC_LADDER_PAY_COUNT,PayCount),
            new MsgRegistInfo(MsgCode.SC_LADDER_CANCEL_MATCHING,CancelMatch),
            
		};
	}

	void Info (Packet pack)
	{
		var message = pack.ReadProtobuf<Msg.SC_ArenaInfo>();
		// arenaCount goes to the same UpdateChallengeTimes that PayCount uses, so both replies set
		// the challenge count.
		ClientDateBase.Instance().LadderData.UpdateChallengeTimes(message.arenaCount);
		ClientDateBase.Instance().PlayerInfoData.Update_Player_LadderInfo(message);

	}
	void BoxList(Packet pack)
	{
		var message = pack.ReadProtobuf<Msg.SC_ArenaBoxInfo>();
		ClientDateBase.Instance().LadderData.Init__LadderBoxINfo (message);
	}
    void BoxAward(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_arenaBoxGet>();
        // Currency, bag and box state are all updated before the reward window opens from
        // dropItem.
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
        ClientDateBase.Instance().LadderData.Update__LadderBoxInfo(message);
        UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(message.dropItem));
    }
    void PayCount(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_ArenaPayCount>();
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(message.currency);
        ClientDateBase.Instance().LadderData.UpdateChallengeTimes(message.arenaCount);
    }
    void CancelMatch(Packet obj)
    {
    }
}
