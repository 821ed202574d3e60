/*
 * Opens the battle-won settlement panel UI_Battlefield_Settle_Win directly on TryOpen with the
 * caller's objects, with DoNeedCheckMsg returning false.
 */
using UnityEngine;
using Msg;
public class BattleWinProxy : BaseuiProxy
{
     public override string GetUiName()
     {
         return typeof(UI_Battlefield_Settle_Win).Name;
     }
     protected override bool DoNeedCheckMsg()
     {
         return false;
     }
     public override void TryOpen(params object[] objects)
     {
         base.TryOpen();
         uiproxy.TryOpen(GetUiName(), objects);
     }
}
