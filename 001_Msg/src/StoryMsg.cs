/*
 * Applies story and duplicate replies to client data. Most handlers first merge the granted items
 * into the bag and then update the story store for the node, box or sweep involved.
 */
using Msg;
using ProtoBuf;
using UnityEngine;
using System;
using Object = System.Object;

/// <summary>
/// 消息回调
/// </summary>
public class StoryMsg : IMsgProcesser
{
    public StoryMsg()
    {
     
    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_STORY_INFO, StoryInfo),
            new MsgRegistInfo(MsgCode.SC_STORY_NODE_BOX, StoryNodeBox),
            new MsgRegistInfo(MsgCode.SC_STORY_BOX_AWARD, StoryBoxAward),
            new MsgRegistInfo(MsgCode.SC_STORY_SWEEP, StorySweep),
            new MsgRegistInfo(MsgCode.SC_DUPLICATE_EXTRACT, BattleCard),
            new MsgRegistInfo(MsgCode.S_STORYNODE_COMPLETE, StoryNodeComplete),
        };
    }

    void StoryInfo(Packet pack)
    {
        SC_DuplicateInfo msg = pack.ReadProtobuf<SC_DuplicateInfo>();

        // The initial story data is built from the full duplicate-info message.
        ClientDateBase.Instance().StoryData.InitSeverData(msg);
    }


    void StoryNodeBox(Packet pack)
    {
        SC_DuplicateNodeBox msg = pack.ReadProtobuf<SC_DuplicateNodeBox>();

        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        ClientDateBase.Instance().StoryData.UpdatePerStoryNodeBoxData(msg.nodeId);
    }

    void StoryBoxAward(Packet pack)
    {
        SC_DuplicateBoxAward msg = pack.ReadProtobuf<SC_DuplicateBoxAward>();

        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        // The box id selects a CSV row, and that row's StoryId names the story whose box open
        // state is updated.
        C_StoryBoxInfo c = SingletonGeneric<ResMan>.Instance.LoadCsv_StoryBoxInfo(msg.boxId);
        ClientDateBase.Instance().StoryData.GetPerStoryData(c.StoryId).UpdateBoxOpenState(msg.boxId);


    }

    void StorySweep(Packet pack)
    {
        // A sweep updates the bag, the currency, the node's remaining times by count, the sweep
        // results, the player's exp and level, and the heroes' exp and level, in that order.
        SC_BatchNode msg = pack.ReadProtobuf<SC_BatchNode>();

        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(msg.currency);
        ClientDateBase.Instance().StoryData.UpdatePerStoryNodeRemainTimes(msg.nodeId, msg.count);

        ClientDateBase.Instance().StoryData.UpdateSweepData(msg.info);
        ClientDateBase.Instance().PlayerInfoData.UpdatePlayerExp_Lv(msg);
        ClientDateBase.Instance().HeroData.UpdataHeroInfo__ExpAndLevel(msg.heroInfo);

    }

    void BattleCard(Packet pack)
    {
        SC_DuplicateExtractAward msg = pack.ReadProtobuf<SC_DuplicateExtractAward>();
        ClientDateBase.Instance().BagData.UpdateBagData(msg.item);
        // Battle-card results take the whole reply, after its items have reached the bag.
        ClientDateBase.Instance().StoryData.UpdateBattleCardAfterFight(msg);

    }

    private void StoryNodeComplete( Packet pack )
    {
        S_DuplicateComplete data = pack.ReadProtobuf<S_DuplicateComplete>();
        // Only nodeId is read from the reply.
        ClientDateBase.Instance().StoryData.UpdateNpcNodeComplete( data.nodeId );
    }
}
