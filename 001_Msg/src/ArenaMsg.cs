/*
 * Routes the server's arena replies to handlers. Each handler decodes its packet into the matching
 * protobuf message and passes it to the arena data in the client store. The buy-attempts reply
 * also updates currency, because purchased challenges are paid for.
 */
using ProtoBuf;
using UnityEngine;
using UI_MainInstace;
using DataBaseSpace;
using Msg;

/// <summary>
/// 竞技场消息
/// </summary>
public class ArenaMsg : IMsgProcesser
{
    /// <summary>
    /// Pairs each of the four arena codes with its handler.
    /// </summary>
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[] { 
            new MsgRegistInfo(MsgCode.SC_ARENA_LOCAL_INFO, Info),//竞技场玩家信息
            new MsgRegistInfo(MsgCode.SC_ARENA_LOCAL_OPPONENT_INFO, OpponentInfo),//对手信息
            new MsgRegistInfo(MsgCode.SC_ARENA_LOCAL_BATTLE_LOG, BattleLog),//战报信息
            new MsgRegistInfo(MsgCode.SC_ARENA_LOCAL_PAY_COUNT, PayCount),//购买次数

        };
    }

    /// <summary>
    /// 竞技场玩家信息
    /// </summary>
    /// <param name="pack"></param>
    void Info(Packet pack)
    {
        SC_ArenaLocalInfo msg = pack.ReadProtobuf<SC_ArenaLocalInfo>();
        ClientDateBase.Instance().ArenaData.UpdateArenaInfo(msg);
    }

    /// <summary>
    /// 对手信息
    /// </summary>
    /// <param name="pack"></param>
    void OpponentInfo(Packet pack)
    {
        SC_ArenaOpponent msg = pack.ReadProtobuf<SC_ArenaOpponent>();
        ClientDateBase.Instance().ArenaData.UpdateArenaOpponentInfo(msg);
    }

    /// <summary>
    /// 战报信息
    /// </summary>
    /// <param name="pack"></param>
    void BattleLog(Packet pack)
    {
        SC_ArenaBattleLog msg = pack.ReadProtobuf<SC_ArenaBattleLog>();
        ClientDateBase.Instance().ArenaData.UpdateArenaBattleLogInfo(msg);
    }

    /// <summary>
    /// 购买次数
    /// </summary>
    /// <param name="pack"></param>
    void PayCount(Packet pack)
    {
        SC_ArenaPayCount msg = pack.ReadProtobuf<SC_ArenaPayCount>();
        // Currency is updated before the challenge count, both taken from the same purchase reply.
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().ArenaData.UpdateChallengeTimes(msg.arenaCount);
    }
}
