using System;
using System.Collections.Generic;

/// <summary>
/// Routes each received packet to the handler registered for its code, then to the listeners that
/// wait for that code. A code keeps one handler: a later registration of it replaces the earlier.
/// </summary>
public class MsgManager : SingletonGeneric<MsgManager>
{
    readonly Dictionary<short, Action<Packet>> handlers = new Dictionary<short, Action<Packet>>();
    readonly Dictionary<int, List<IMsgCallBack>> callBacks = new Dictionary<int, List<IMsgCallBack>>();

    public void Regist()
    {
        RegisterMessage(new GlobalMsg());
        RegisterMessage(new LoginMsg());
        RegisterMessage(new SystemMsg());
        RegisterMessage(new SettingMsg());
        RegisterMessage(new RemoteStorageMsg());
        RegisterMessage(new BagMsg());
        RegisterMessage(new HeroMsg());
        RegisterMessage(new HeroTavernMsg());
        RegisterMessage(new TeamFormationMsg());
        RegisterMessage(new StoryMsg());
        RegisterMessage(new DungeonMsg());
        RegisterMessage(new BattleMsg());
        RegisterMessage(new ArenaMsg());
        RegisterMessage(new LadderMsg());
        RegisterMessage(new SecretFieldMsg());
        RegisterMessage(new RankMsg());
        RegisterMessage(new LegionMsg());
        RegisterMessage(new FriendMsg());
        RegisterMessage(new GroupMsg());
        RegisterMessage(new MailMsg());
        RegisterMessage(new ChatMsg());
        RegisterMessage(new ShoppingMsg());
        RegisterMessage(new ActivityMsg());
        RegisterMessage(new GemMsg());
        RegisterMessage(new VipMsg());
        RegisterMessage(new SceneMsg());
        RegisterMessage(new QuestMsg());
    }

    public void RegisterMessage(IMsgProcesser processer)
    {
        foreach (MsgRegistInfo info in processer.GetMsgCodes())
        {
            handlers[info.MsgCode] = info.Callback;
        }
    }

    public void AddMsgCallBack(int code, IMsgCallBack callBack)
    {
        List<IMsgCallBack> list;
        if (!callBacks.TryGetValue(code, out list))
        {
            list = new List<IMsgCallBack>();
            callBacks[code] = list;
        }
        if (!list.Contains(callBack))
        {
            list.Add(callBack);
        }
    }

    public void RemoveMsgCallBack(int code)
    {
        callBacks.Remove(code);
    }

    /// <summary>
    /// Drops every listener; the registered handlers stay.
    /// </summary>
    public void Clear()
    {
        callBacks.Clear();
    }

    /// <summary>
    /// Any packet ends the wait for a server reply, so the small loading mask goes. A listener
    /// gets the packet when it asks not to be checked or when CanCallBack allows it; a destroyed
    /// listener gets nothing.
    /// </summary>
    public void Dispatch(Packet pack)
    {
        Session.ShowSmallLoading(false);
        Action<Packet> handler;
        if (handlers.TryGetValue(pack.Code, out handler))
        {
            handler(pack);
        }
        List<IMsgCallBack> list;
        if (callBacks.TryGetValue(pack.Code, out list))
        {
            foreach (IMsgCallBack callBack in list.ToArray())
            {
                if (callBack is UnityEngine.Object && (UnityEngine.Object)callBack == null)
                {
                    continue;
                }
                if (callBack.msgCallBack__doNotCheckUi || callBack.CanCallBack())
                {
                    callBack.MsgCallBack(pack);
                }
            }
        }
    }
}
