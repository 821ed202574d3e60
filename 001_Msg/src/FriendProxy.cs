/*
 * Opens UI_Friend. When FriendData is not initialized yet, TryOpen requests the friend list and
 * only loads the panel; otherwise it opens the panel at once with the caller's objects. The proxy
 * registers for SC_FRIEND_LIST, and OnCheck opens the panel with its objects.
 */
using UnityEngine;
using Msg;

public class FriendProxy : BaseuiProxy
{
    protected override void OnCheck(params object[] _objects)
    {
        base.OnCheck(_objects);
        uiproxy.TryOpen(GetUiName(),_objects);
    }
    public override void Reister(UIProxy _uiproxy)
    {
        base.Reister(_uiproxy);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_FRIEND_LIST, this);
    }
    public override string GetUiName()
    {
        return typeof(UI_Friend).Name;
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();
        if (!ClientDateBase.Instance()._FriendData.IsInit)
        {
            Session.Send( MsgCode.CS_FIREND_LIST);
            uiproxy.TryJustLoadUi(GetUiName());
        }
        else
        {
            uiproxy.TryOpen(GetUiName(), objects);
        }
    }
}
