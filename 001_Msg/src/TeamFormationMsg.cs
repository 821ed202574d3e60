/*
 * Passes formation replies to TeamData. The list reply passes only its info field to initialise
 * the formations, while the set reply passes the whole message to confirm a change.
 */
using Msg;
using ProtoBuf;
using UnityEngine;
using System;
using Object = System.Object;

/// <summary>
/// 消息回调
/// </summary>
public class TeamFormationMsg : IMsgProcesser
{
    public TeamFormationMsg()
    {
     
    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_FORMATION_LIST, FormationList),
            new MsgRegistInfo(MsgCode.SC_SET_FORMATION, SetFormation),
        };
    }

    void FormationList( Packet pack )
    {
        SC_FormationList msg = pack.ReadProtobuf<SC_FormationList>();

        ClientDateBase.Instance().TeamData.InitFormationInfoBySever(msg.info);
    }

    void SetFormation( Packet pack )
    {
        SC_SetFormation msg = pack.ReadProtobuf<SC_SetFormation>();
        // The confirmation takes the full decoded message.
        ClientDateBase.Instance().TeamData.ConfiromFormationInfoBySever(msg);

    }
}
