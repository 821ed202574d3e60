/*
 * Controls one ladder reward chest. OnOpenWindow takes a LadderBoxDate, shows its
 * Value/CompleteValue progress, enables the chest once the target is met, and shakes it every 3.5
 * seconds while enabled. If the box has a remaining Time, Calculate counts it down once per
 * second, showing the time and the coin price for opening early, and calls Reset when it runs out.
 * A click claims the box directly when no time remains, or opens the UI_Ladder_ImmediatelyOpen
 * dialog with the current price.
 */
using System;
using System.Text;
using DG.Tweening;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Ladder_BoxItemController : UI_Behaviour_Language
{
    private Button button__chest;
    private Text text__countdown;
    private Text text__coin_num;

    private Text Text__Language_WinStreakwords;
    private Text Text__Language_WinWords;
    /// <summary>
    /// Seconds left on the box countdown; 0 means no countdown is running.
    /// </summary>
    private int time;
    /// <summary>
    /// True once Value has reached CompleteValue.
    /// </summary>
    private bool cache__ismatch = false;

    private GameObject gameObject_Countdown;
    private GameObject gameObject_CoinCost;
    private Tween tween;

    private UI_Ladder_ImmediatelyOpen script_uiLadderImmediatelyOpen;

    private double currentCost;
    private DataBaseSpace.LadderBoxDate cache__ladderBoxDate;
    private Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();
    protected override void OnInitWindow()
    {
        button__chest = transform.Find("button__chest").GetComponent<Button>();
        text__coin_num = transform.Find("CoinCost/text__coin_num").GetComponent<Text>();
        text__countdown = transform.Find("Countdown/text__countdown").GetComponent<Text>();
        if (transform.Find("text__winstreak") != null)
        {
            Text__Language_WinStreakwords = transform.Find("text__winstreak").GetComponent<Text>();
        }
        if (transform.Find("text__win") != null)
        {
            Text__Language_WinWords = transform.Find("text__win").GetComponent<Text>();
        }
        gameObject_CoinCost = transform.Find("CoinCost").gameObject;
        gameObject_Countdown = transform.Find("Countdown").gameObject;
        // Built paused and not auto-killed so ShakeTheItem can replay it: 0.2 seconds of shake,
        // looped 5 times.
        tween = transform.Find("button__chest").GetComponent<RectTransform>().DOShakeRotation(0.2f, new Vector3(0, 0, 100), 40, 90).SetLoops(5).SetAutoKill(false).Pause();
        UGUI_EventListener.Get(button__chest.gameObject).onClick = OnCLick;
        this.toolUiButtonController.Register(this.button__chest);
        // The confirmation dialog is found by name three levels up the hierarchy.
        script_uiLadderImmediatelyOpen = transform.parent.parent.parent.Find("ImmediatelyOpen   ").GetComponent<UI_Ladder_ImmediatelyOpen>();
    }

    private void OnCLick(GameObject go)
    {
        if (go == button__chest.gameObject)
        {
            if (!button__chest.enabled)
            {
                return;
            }

            // Type 0 claims now. A running countdown goes through the dialog instead, which sends
            // type 1.
            int type = time > 0 ? 1 : 0;
            if (type == 0)
            {
                var pkg = new CS_arenaBoxGet();
                pkg.boxId = this.cache__ladderBoxDate.BoxId;
                pkg.type = type;
                Session.Send(MsgCode.CS_LADDER_BOX_AWARD, pkg);
            }
            else
            {
                script_uiLadderImmediatelyOpen.OpenWindow(currentCost, this.cache__ladderBoxDate.BoxId);
            }

        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        cache__ladderBoxDate = ((DataBaseSpace.LadderBoxDate)objects[0]);

        StringBuilder containt = null;
        if (this.Text__Language_WinStreakwords)
        {
            containt = new StringBuilder(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("LadderUI1007", false, false));
            this.Text__Language_WinStreakwords.text = containt.Replace("%1", this.cache__ladderBoxDate.Value + "/" + this.cache__ladderBoxDate.CompleteValue).ToString();
        }

        if (this.Text__Language_WinWords)
        {
            containt = new StringBuilder(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("LadderUI1006", false, false));
            this.Text__Language_WinWords.text = containt.Replace("%1",this.cache__ladderBoxDate.Value + "/" + this.cache__ladderBoxDate.CompleteValue).ToString();
        }

        // Example: Value 3 and CompleteValue 3 enable the chest; Value 2 disables it.
        this.cache__ismatch = this.cache__ladderBoxDate.Value >= this.cache__ladderBoxDate.CompleteValue;
        this.toolUiButtonController.Set__IsEnable(this.cache__ismatch);

        // Called after Set__IsEnable because ToggleInvoke reads the chest button's enabled state.
        ToggleInvoke();

        gameObject_CoinCost.SetActive(this.cache__ismatch && this.cache__ladderBoxDate.Time > 0);
        gameObject_Countdown.SetActive((this.cache__ladderBoxDate.Time > 0));

        // Time is loaded only when no countdown is running, so reopening during one keeps the
        // current count instead of restarting it.
        if (this.cache__ladderBoxDate.Time > 0 && time == 0)
        {
            time = this.cache__ladderBoxDate.Time;
            InvokeRepeating("Calculate", 0, 1f);
        }
    }

    private bool isInvoke;
    private void ToggleInvoke()
    {
        if (this.button__chest.enabled)
        {
            if (!this.isInvoke)
            {
                InvokeRepeating("ShakeTheItem", 0, 3.5f);
                this.isInvoke = true;
            }
        }
        else
        {
            CancelInvoke("ShakeTheItem");
            this.isInvoke = false;
        }
    }

    void ShakeTheItem()
    {
        tween.PlayForward();

        // The chest is rewound 2.5 seconds after the shake starts, which leaves time at rest
        // before the next 3.5-second cycle.
        DelayHelper.DelayDo(2.5f, () => tween.Rewind());
    }

    /// <summary>
    /// Stops the countdown, hides the timer and the price, refreshes the shake, and clears this
    /// box's entry in LadderData.
    /// </summary>
    public void Reset()
    {
        time = 0;
        CancelInvoke("Calculate");
        gameObject_Countdown.SetActive((time > 0));
        gameObject_CoinCost.SetActive(this.cache__ismatch && time > 0);
        this.toolUiButtonController.Set__IsEnable(this.cache__ismatch);

        ToggleInvoke();
        ClientDateBase.Instance().LadderData.ResetBoxInfo(this.cache__ladderBoxDate.BoxId);
    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();

        CancelInvoke("ShakeTheItem");
        tween.Rewind();
        isInvoke = false;
    }

    void Calculate()
    {
        var ts = new TimeSpan(0, 0, 0, time);
        text__countdown.text = ts.ToString();

        // Example: with time 90 it shows 00:01:30 and the price Ceiling(5 × 1.5) = 8. The price
        // uses the value before the decrement.
        currentCost = Math.Ceiling(int.Parse("1:5".Split(':')[1]) * ts.TotalMinutes);
        text__coin_num.text = currentCost.ToString();

        time--;
        // Reset runs on the tick after 00:00:00 has been shown.
        if (time < 0)
        {
            Reset();
        }
    }
}
