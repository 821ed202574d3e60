/*
 * Opens UI_GemThomas. While GemThomasData is not initialized, TryOpen sends CS_GEM_THOMAS_INFO and
 * only loads the panel; once it is initialized, the panel opens at once with the caller's objects.
 * The proxy registers for SC_GEM_THOMAS_INFO, and OnCheck opens the panel with its objects.
 */
using UnityEngine;
using Msg;
public class GemThomasProxy : BaseuiProxy
{
    protected override void OnCheck(params object[] _objects)
    {
        base.OnCheck();
        uiproxy.TryOpen(GetUiName(), _objects);
    }
     public override string GetUiName()
     {
         return typeof(UI_GemThomas).Name;
     }
     public override void Reister(UIProxy proxy)
     {
         base.Reister(proxy);
         SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_GEM_THOMAS_INFO, this);
     }
     public override void TryOpen(params object[] objects)
     {
         base.TryOpen();
         if (!ClientDateBase.Instance().GemThomasData.IsInit)
         {
             Session.Send(MsgCode.CS_GEM_THOMAS_INFO);
             uiproxy.TryJustLoadUi(GetUiName());
         }
         else
         {
             uiproxy.TryOpen(GetUiName(), objects);
         }
     }
}
