/*
 * Opens UI_Ladder, normally by sending CS_LADDER_INFO and only loading the panel. The proxy
 * registers for SC_LADDER_INFO, and OnCheck opens the panel with its objects.
 */
using UnityEngine;
using Msg;
public class LadderProxy : BaseuiProxy
{
    protected override void OnCheck(params object[] _objects)
    {
        base.OnCheck();
        uiproxy.TryOpen(GetUiName(), _objects);
    }
    public override string GetUiName()
    {
        return typeof(UI_Ladder).Name;
    }
    public override void Reister(UIProxy proxy)
    {
        base.Reister(proxy);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LADDER_INFO, this);
    }
    public override void TryOpen(params object[] objects)
    {
        base.TryOpen();

        // When the first argument is an S_Fight_Enter, the server request is skipped and OnCheck
        // opens the panel at once with these objects. Null or empty arguments take the request
        // path.
        if (objects != null && objects.Length > 0 && objects[0] is Msg.S_Fight_Enter)
        {
            OnCheck(objects);
            return;
        }
        Session.Send(MsgCode.CS_LADDER_INFO);
        uiproxy.TryJustLoadUi(GetUiName());
    }
}
