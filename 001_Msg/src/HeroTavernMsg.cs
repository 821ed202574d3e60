/*
 * Handles the hero tavern replies. The info reply initialises HeroRecruitData. A recruit reply
 * updates the recruit state, adds the new hero and applies the item list.
 */
using UnityEngine;

public class HeroTavernMsg : IMsgProcesser
{

   
    public HeroTavernMsg()
    {
        

    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_HERO_TAVERN_INFO,HeroTvaernInfo),
            new MsgRegistInfo(MsgCode.SC_HERO_TAVERN_EXTRACT,HeroTavernExtract),
        };
    }

    void HeroTvaernInfo(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_TavernInfo>();
        ClientDateBase.Instance().HeroRecruitData.InitData(message);
    }


    //酒馆招募英雄
    void HeroTavernExtract(Packet pack)
    {
        // The whole reply goes to HeroRecruitData first. Only then are its hero and item parts
        // forwarded to HeroData and BagData.
        var message = pack.ReadProtobuf<Msg.SC_TavernExtract>();
        ClientDateBase.Instance().HeroRecruitData.Update(message);
        ClientDateBase.Instance().HeroData.AddHeroInfo(message.hero);
        ClientDateBase.Instance().BagData.UpdateBagData(message.item);
    }
    
}
