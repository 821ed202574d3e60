/*
 * Routes the friend replies and pushes to the shared _FriendData store. GetMsgCodes pairs eight
 * codes with handlers. Each handler decodes its own protobuf type and passes the whole message to
 * one _FriendData method. Only the search reply adds any logic of its own: a tip when nothing was
 * found.
 */
using UnityEngine;
using Msg;

public class FriendMsg : IMsgProcesser
{
    public FriendMsg()
    {
       
    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_FRIEND_LIST,FriendList),
            new MsgRegistInfo(MsgCode.SC_REMOVE_FIREND,Remove),
           new MsgRegistInfo(MsgCode.SC_BLOCK_FIREND,Block),
            new MsgRegistInfo(MsgCode.SC_RANDOM_FRIEND,Random),
            new MsgRegistInfo(MsgCode.SC_FRIEND_FIND,Find),
            new MsgRegistInfo(MsgCode.S_ADD_FIREND_REQUEST,RequestAdd),
            new MsgRegistInfo(MsgCode.S_FRIEND_ADD_CONFIRM,S_AddConfirm),
            new MsgRegistInfo(MsgCode.SC_FRIEND_ADD_CONFIRM,SC_Addconfirom),
        };
    }


    //获得好友列表
    void FriendList(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_FriendInfo>();
        ClientDateBase.Instance()._FriendData.UpdateFriendList(message);
    }


    //删除好友
    void Remove(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_RemoveFriend>();
        ClientDateBase.Instance()._FriendData.RemoveFriend_BlockList(message);
    }
    //屏蔽好友
    void Block(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_BlackListFriend>();
        ClientDateBase.Instance()._FriendData.AddToblockList(message);
    }

    //请求随机列表
    void Random(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_RandomRole>();
        ClientDateBase.Instance()._FriendData.GetFriend__AddList(message);
    }

    void Find(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_FriendFind>();
        // UpdateFindData is always called, and its boolean result only decides the tip. A false
        // result shows the localized FriendUI1021 tip after the data update has run.
        bool isHave = ClientDateBase.Instance()._FriendData.UpdateFindData(message);
        if (!isHave)
        {
            ErrorDialog.ShowTips_Language("FriendUI1021");
        }
    }


    void RequestAdd(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_AddFriendNotfy>();
        ClientDateBase.Instance()._FriendData.GetFriendRequestData(message);
    }

    /// <summary>
    /// The S_ add-confirm push goes to the requester-side callback. The SC_ add-confirm reply below
    /// goes to the requested-side one. Both take different message types, so neither handler can
    /// read the other's code.
    /// </summary>
    void S_AddConfirm(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_AddFriendAffirm>();
        ClientDateBase.Instance()._FriendData.ReQuester_GetFriendRequestCallback(message);
    }

    void SC_Addconfirom(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_AddFriendAffirm>();
        ClientDateBase.Instance()._FriendData.BeReQuested_GetFriendRequestCallback(message);
    }
}
