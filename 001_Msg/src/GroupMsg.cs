/*
 * Applies team replies and pushes to the shared _GroupData store. GetMsgCodes maps seven codes to
 * handlers. Most handlers decode one protobuf message and forward it. The join request can instead
 * open a tips window, and the exit reply carries no body that gets read.
 */
using UnityEngine;
using Msg;
public class GroupMsg :IMsgProcesser
{
    public GroupMsg()
    {
        
    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.S_TEAM_REQ,RequestJoin),
            new MsgRegistInfo(MsgCode.S_TEAM_INFO,TeamInfo),
            new MsgRegistInfo(MsgCode.S_TEAM_ADD_INFO,NewTeamMemberJoin),
            new MsgRegistInfo(MsgCode.S_TEAM_NOTIFY,TeamNotify),
            new MsgRegistInfo(MsgCode.SC_TEAM_EXIT,ExitTeam),
            new MsgRegistInfo(MsgCode.SC_TEAM_LIST,GetTeamListCallback),
            new MsgRegistInfo(MsgCode.SC_TEAM_CHANGE_TYPE,ChangeTeamType)
        };
    }

    /// <summary>
    /// 队长收到组队请求
    /// </summary>
    /// <param name="pack"></param>
    void RequestJoin(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_TeamREQ>();
        // Type 0 does not touch _GroupData; it opens UI_EmergencyEventTips with the arguments 4
        // and the message. Any other type value is added to the apply list.
        if (message.type == 0) //邀请
        {
          UIManager.Instance.OpenUi<UI_EmergencyEventTips>(new object[] {
                 4,
                 message
                         });

        }
        else
        {
            ClientDateBase.Instance()._GroupData.UpdateApplyList(message);
        }

        
    }



    /// <summary>
    /// 进人队长的队伍以及退队伍  都会收到这个协议信息
    /// </summary>
    /// <param name="pack"></param>
    void TeamInfo(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_TeamInfo>();
        ClientDateBase.Instance()._GroupData.UpdateMyTeamData(message);
    }

    /// <summary>
    /// Decodes the same S_TeamInfo type as TeamInfo and makes the same UpdateMyTeamData call, so
    /// both codes refresh the team data in the same way.
    /// </summary>
    void NewTeamMemberJoin(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_TeamInfo>();
        ClientDateBase.Instance()._GroupData.UpdateMyTeamData(message);
    }
    //队员收到这个协议 队员退出队伍协议也会收到这个
    void TeamNotify(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_TeamInfoNotify>();
        ClientDateBase.Instance()._GroupData.UpdateMyTeamListChange(message);
    }
    //队员手动退出队伍收到  队伍踢人收不到这个协议反馈
    void ExitTeam(Packet pack)
    {
        // The packet body is not read; the reply alone triggers UpdateLeaveTeam.
        ClientDateBase.Instance()._GroupData.UpdateLeaveTeam();
    }



    void GetTeamListCallback(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.SC_TeamList>();
        ClientDateBase.Instance()._GroupData.UpdateTeamList(message);
    }



    void ChangeTeamType(Packet pack)
    {
        var message = pack.ReadProtobuf<Msg.S_ChangeTeamType>();
        ClientDateBase.Instance()._GroupData.UpdateTeamType(message);
    }

}
