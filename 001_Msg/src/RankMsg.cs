/*
 * Handles the rank-info reply. GetMsgCodes pairs SC_RANK_INFO with Rank, which decodes an
 * SC_RankInfo and passes it whole to UpdateRankDate on the rank store.
 */
using Msg;
using ProtoBuf;
using UnityEngine;
using System;
using Object = System.Object;

/// <summary>
/// 消息回调
/// </summary>
public class RankMsg : IMsgProcesser
{
    public RankMsg()
    {

    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_RANK_INFO, Rank),
        };
    }

    private void Rank(Packet pack)
    {
        SC_RankInfo msg = pack.ReadProtobuf<SC_RankInfo>();
        ClientDateBase.Instance()._totalRankData.UpdateRankDate(msg);
    }
}
