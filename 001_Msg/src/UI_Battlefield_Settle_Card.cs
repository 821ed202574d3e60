/*
 * Runs the card-draw step of a battle settlement screen, with one VIP slot and three normal slots,
 * and a countdown that forces any remaining draws when it runs out. Opening the window fills the
 * count text, enables the four slots, shows cards already drawn for the current fight node and
 * starts the timer. Each draw goes to the server through TrySendDrawCardReqToSever. The
 * SC_DUPLICATE_EXTRACT reply comes back to MsgCallBack, which plays the draw on the matching slot.
 * Once no draws of either kind remain, the timer is ended and the window hides itself and runs the
 * callback handed in on open.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using DataBaseSpace;
using BattleSpace;
using Msg;
using UnityEngine.UI;
using ProtoBuf;
using ObjectSpace;

public class UI_Battlefield_Settle_Card : UI_Behaviour, ICalculateTime
{
    #region Unity
    private Text text__card_time;
    private Text text__card_num;

    private UI_CalculateTime _uiCalculateTime;
    /// <summary>
    /// Slots in hierarchy order under Grid_Cards. Index 0 is the VIP slot and 1-3 are the normal
    /// slots, the same numbering used by TrySendDrawCardReqToSever and SetAllCardCanClick.
    /// </summary>
    private UI_Battlefield_Settle_CardItem[] cardItemArrary;
    #endregion

    /// <summary>
    /// Taken from the first open argument. CallBack_NoCardReward invokes it at most once per
    /// opening, after the last draw.
    /// </summary>
    private System.Action drawCardEndCallBack;

    #region ICalculateTime
    /// <summary>
    /// Reused on every tick, so the time string is built without creating a new builder each time.
    /// </summary>
    private StringBuilder sb = new StringBuilder();
    void ICalculateTime.CallBack_SyncTime(TimeSpan span)
    {
        sb.Length = 0;
        // Each part is zero-padded to two digits, so 0 h 0 min 7 s becomes 00:00:07, which then
        // replaces %1 in the BattleSettle1007 text.
        sb.Append(span.Hours.ToString("00")).Append(":").Append(span.Minutes.ToString("00")).Append(":").Append(span.Seconds.ToString("00"));
        string str = sb.ToString();
        text__card_time.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleSettle1007").Replace("%1", str);
    }

    /// <summary>
    /// When the countdown expires, every remaining draw is sent automatically: normal draws at
    /// random free positions, then the VIP draw if it is still available.
    /// </summary>
    void ICalculateTime.CallBack_TimeOut()
    {
        //强制抽卡
        int totalCount = ClientDateBase.Instance().StoryData.CheckNormalCardTotalTimes();

        //普通卡
        if (totalCount > 0)
        {
            // Returns distinct normal positions (1-3) that are not yet drawn, one for each
            // remaining draw.
            List<int> randomList = GetRandomIndex(totalCount);
            for (int i = 0; i < totalCount; i++)
            {
                // Requests are spaced 0.1 apart. i is passed as the delegate's argument instead of
                // being captured, because all closures would share the one for-loop variable and
                // read its final value. With two draws left, requests go out at 0 and 0.1.
                DelayHelper.DelayDo(i * 0.1f, delegate (int index)
                {
                    TrySendDrawCardReqToSever(randomList[index]);
                }, i);
            }
        }

        //VIP卡
        bool canReward = ClientDateBase.Instance().StoryData.CheckVipCardCanReward();
        if (canReward)
        {
            // Scheduled after the last normal request, so with two normal draws it fires at 0.2,
            // and with none it fires at 0.
            DelayHelper.DelayDo(totalCount * 0.1f, delegate ()
            {
                TrySendDrawCardReqToSever(0);
            });
        }
    }
    #endregion

    /// <summary>
    /// 抽卡 0为Vip抽卡 1-3为普通抽卡
    /// </summary>
    /// <param name="position"></param>
    public static void TrySendDrawCardReqToSever(int position)
    {
        //检验TIPS
        //VIP抽卡
        if (position == 0 && ClientDateBase.Instance()._VipData.VipLv < 1)
        {
            // VIP draws need VIP level 1 or higher. Below that, only a tip is shown and nothing is
            // sent.
            ErrorDialog.ShowTips_Language("BattleSettle1008");
            return;
        }

        //普通抽卡
        if (position != 0)
        {
            // A normal draw is refused locally when the current node has no normal draws left.
            bool canUse = ClientDateBase.Instance().StoryData.CheckNormalCardTotalTimes() > 0;
            if (canUse == false)
            {
                ErrorDialog.ShowTips_Language("BattleSettle1011");
                return;
            }

        }

        //开始抽卡
        short code = MsgCode.CS_DUPLICATE_EXTRACT;
        CS_DuplicateExtractAward send = new CS_DuplicateExtractAward();
        // The request names the node currently being fought, whose rewards are being drawn.
        send.nodeId = ClientDateBase.Instance().StoryData.CurrentFightNodeId;
        // The wire position is one-based: slot 0 (VIP) goes out as 1 and normal slots 1-3 as 2-4.
        // MsgCallBack subtracts 1 to find the slot again.
        send.pos = position + 1;
        Session.Send(code, send);
    }

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        text__card_num = transform.Find("text__card_num").GetComponent<Text>();
        text__card_time = transform.Find("text__card_time").GetComponent<Text>();
        // Passing true includes inactive children, so hidden slots are still found and indexed.
        cardItemArrary = transform.Find("Grid_Cards").GetComponentsInChildren<UI_Battlefield_Settle_CardItem>(true);
        _uiCalculateTime = this.GetOrAddComponent<UI_CalculateTime>();

        for (int i = 0; i < cardItemArrary.Length; i++)
        {
            // Each slot is given its index in the array.
            cardItemArrary[i].SetPosition(i);
        }

        // Registered once at init, so draw replies are routed to MsgCallBack.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_DUPLICATE_EXTRACT, this);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // objects must hold at least one entry. A value that is not an Action leaves the callback
        // null because of the as cast.
        drawCardEndCallBack = objects[0] as System.Action;

        StoryNodeData nodeData = ClientDateBase.Instance().StoryData.GetCurrentFightNodeData();

        UpdateNodeInfo(nodeData);

        SetAllCardCanClick(true, BattleCardType.All);

        // Opens the slots whose cards were already drawn for this node.
        UpdateCardInfo(nodeData);

        UpdateTimer();
    }

    private void UpdateNodeInfo(StoryNodeData nodeData)
    {
        int normalNum = nodeData.CheckNormalCardTotalTimes();
        string normalCard = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleSettle1005");
        // Stars replace %1 and remaining normal draws replace %2. The VIP text that follows gets 1
        // if the VIP draw is still available and 0 otherwise.
        normalCard = normalCard.Replace("%1", nodeData.StarNums.ToString()).Replace("%2", normalNum.ToString());

        string vipNum = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleSettle1006").Replace("%1", nodeData.CheckVipCardCanReward() ? "1" : "0");

        text__card_num.text = normalCard + vipNum;
    }

    private void SetAllCardCanClick(bool canClick, BattleCardType cardType)
    {
        int beginIndex = 0;
        int endIndex = 0;

        // Ranges are half-open: NormalCard covers slots 1-3, VipCard slot 0 and All slots 0-3. Any
        // other value leaves both bounds at 0, so nothing changes.
        switch (cardType)
        {
            case BattleCardType.NormalCard:
                beginIndex = 1;
                endIndex = 4;
                break;

            case BattleCardType.VipCard:
                beginIndex = 0;
                endIndex = 1;
                break;

            case BattleCardType.All:
                beginIndex = 0;
                endIndex = 4;
                break;
        }

        for (int i = beginIndex; i < endIndex; i++)
        {
            // With fewer than four slots, the loop logs an error and stops instead of indexing
            // past the array.
            if (i > cardItemArrary.Length - 1)
            {
                Logger.LogError("[UI_Battlefield_Settle_Card] 数组溢出");
                break;
            }
            cardItemArrary[i].SetButtonState(canClick);
        }
    }

    private void UpdateCardInfo(StoryNodeData nodeData)
    {
        for (int i = 0; i < cardItemArrary.Length; i++)
        {
            // CardPosition and CardItem are parallel lists, and entry j's one-based position pairs
            // with entry j's reward. For example, CardPosition [3] with CardItem [{Id 5, Count 2}]
            // opens slot 2 with item 5 x2.
            for (int j = 0; j < nodeData.CardPosition.Count; j++)
            {
                if (nodeData.CardPosition[j] == i + 1)
                {
                    cardItemArrary[i].OpenWindow(nodeData.CardItem[j].Id, nodeData.CardItem[j].Count);
                }
            }
        }
    }

    //隔一段时间关闭
    private void UpdateTimer()
    {
        // This window is the ICalculateTime receiver for a countdown of 10 with StopWhenDisable.
        _uiCalculateTime.SetData(this, 10d, CalculateType.StopWhenDisable);
    }

    //透卡预留时间
    private void CallBack_NoCardReward()
    {
        // After 0.2, the window is hidden and all slots are reset for the next opening. The end
        // callback then runs once and is cleared, so a later call cannot repeat it.
        DelayHelper.DelayDo(0.2f, delegate ()
        {
            CacheGameObject.SetActive(false);
            ResetAllCard();

            if (drawCardEndCallBack != null)
            {
                drawCardEndCallBack();
                drawCardEndCallBack = null;
            }
        });
    }

    /// <summary>
    /// A reused buffer. Every GetRandomIndex call clears it and returns this same list instance.
    /// </summary>
    List<int> cacheIndexList = new List<int>();
    private List<int> GetRandomIndex(int totalCount)
    {
        cacheIndexList.Clear();
        StoryNodeData nodeData = ClientDateBase.Instance().StoryData.GetCurrentFightNodeData();
        for (int i = 0; i < totalCount; i++)
        {
            // Random.Range with int bounds excludes the maximum, so number is 1, 2 or 3, a normal
            // slot index.
            int number = UnityEngine.Random.Range(1, 4);
            while (cacheIndexList.Exists(delegate (int index)
            {
                return index == number;
            }) || nodeData.CardPosition.Exists(delegate (int index)
            {
                // CardPosition is one-based, so a stored p marks slot p-1 as drawn. For example,
                // CardPosition [3] rejects number 2, leaving 1 or 3.
                return index - 1 == number;
            }))
            {
                number = UnityEngine.Random.Range(1, 4);
            }

            cacheIndexList.Add(number);
        }

        return cacheIndexList;
    }

    private void ResetAllCard()
    {
        for (int i = 0; i < cardItemArrary.Length; i++)
        {
            cardItemArrary[i].Reset();
        }
    }

    public override void MsgCallBack(Packet pack)
    {
        base.MsgCallBack(pack);
        SC_DuplicateExtractAward msgInfo = pack.ReadProtobuf<SC_DuplicateExtractAward>();

        StoryNodeData nodeData = ClientDateBase.Instance().StoryData.GetCurrentFightNodeData();

        UpdateNodeInfo(nodeData);

        // pos is one-based, so pos 1 selects the VIP slot at index 0.
        UI_Battlefield_Settle_CardItem item = cardItemArrary[msgInfo.pos - 1];

        System.Action callBack = null;
        bool normalCardCanCLick = ClientDateBase.Instance().StoryData.CheckNormalCardTotalTimes() > 0;
        bool vipCardCanClick = ClientDateBase.Instance().StoryData.CheckVipCardCanReward();

        // When neither kind of draw remains, all slots lock, the countdown is ended early, and
        // closing is passed to the slot to run after its draw animation. Otherwise callBack stays
        // null and the window stays open for further draws.
        if (normalCardCanCLick == false && vipCardCanClick == false)
        {
            SetAllCardCanClick(false, BattleCardType.All);
            _uiCalculateTime.ForceEnd();
            callBack = CallBack_NoCardReward;
        }

        item.DrawCard(msgInfo, callBack);
    }
}
