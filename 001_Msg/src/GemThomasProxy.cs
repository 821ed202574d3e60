using UnityEngine;
using Msg;
/// <summary>
/// Mystical shop screen; the first open fetches the shop data and opens on NTF_MysticalShopInfo.
/// </summary>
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
         HMSingleton<MsgManager>.Instance.AddMsgCallBack((int)SharedGameMessage.NTF_MysticalShopInfo, this);
     }
     public override void TryOpen(params object[] objects)
     {
         base.TryOpen();
         // After the first load, cached shop data is used and no request is sent.
         if (!ClientDateBase.Instance().GemThomasData.IsInit)
         {
             Session.Send((short)SharedGameMessage.CS_MysticalShopInfo);
             uiproxy.TryJustLoadUi(GetUiName());
         }
         else
         {
             uiproxy.TryOpen(GetUiName(), objects);
         }
     }
}
