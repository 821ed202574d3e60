/*
 * Opens the UI_Arena panel, fetching arena data from the server first whenever the total rank data
 * reports that a request is due. In that case TryOpen sends the rank request for the arena rank
 * id, then the local-info and battle-log requests, and only loads the panel. Otherwise it opens
 * the panel at once with the caller's objects. The proxy registers with MsgManager for
 * SC_ARENA_LOCAL_INFO, and its OnCheck override opens the panel with the objects it is given.
 */
using UnityEngine;
using Msg;
public class ArenaProxy : BaseuiProxy
{
     public override string GetUiName()
     {
         return typeof(UI_Arena).Name;
     }
     protected override void OnCheck(params object[] _objects)
     {
         base.OnCheck();
         uiproxy.TryOpen(GetUiName(), _objects);
     }
     public override void Reister(UIProxy proxy)
     {
         base.Reister(proxy);
         SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ARENA_LOCAL_INFO, this);
     }
     public override void TryOpen(params object[] objects)
     {
         base.TryOpen();
         bool needRequestFromSever = ClientDateBase.Instance()._totalRankData.CanRequestRankDataFromSever(1);
         if (needRequestFromSever)
         {
             CS_RankInfo gameMessage = new CS_RankInfo();
             gameMessage.rankId = Client_Define.Rank__ArenaID;
             Session.Send(MsgCode.CS_RANK_INFO, gameMessage);

             Session.Send(MsgCode.CS_ARENA_LOCAL_INFO);
             Session.Send( MsgCode.CS_ARENA_LOCAL_BATTLE_LOG);
             uiproxy.TryJustLoadUi(GetUiName());
         }
         else
         {   
             uiproxy.TryOpen(GetUiName(), objects);
         }
         // The small loading indicator appears only when requests were sent and the scene transfer
         // state is Main.
         if (needRequestFromSever && ClientDateBase.Instance().ScenceTransferStateScenceEnum == UI_Enum.ScenceTransferStateEnum.Main)
         {
             Session.ShowSmallLoading__WhenSendRequestToSever();
         }
        
     }
}
