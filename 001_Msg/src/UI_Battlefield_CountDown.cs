/*
 * Shows the per-turn countdown. Begin starts a Timer that reports back through ICalculateTime: its
 * sync callback writes the remaining seconds, and its timeout sends CS_FIGHT_TIMEOUT. A repeating
 * call every 0.25 seconds cycles seven sprite frames. End destroys the timer, stops the animation
 * and resets the text and sprite, and Init runs lazily from either Begin or End.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_Battlefield_CountDown : MonoBehaviour, ICalculateTime
{
    UnityEngine.UI.Image BG__countdown;
    UnityEngine.UI.Image image__countdown;
    UnityEngine.UI.Text text__countdown;

    bool isInit = false;

    // --- 时间修正
    Timer timer;
    void ICalculateTime.CallBack_SyncTime(TimeSpan span)
    {
        if (text__countdown == null)
        {
            return;
        }
        // TotalSeconds is written without rounding.
        text__countdown.text = span.TotalSeconds.ToString();
    }

    void ICalculateTime.CallBack_TimeOut()
    {
        // 时间到，不进行处理，弹出结算界面
        Session.Send(MsgCode.CS_FIGHT_TIMEOUT);
    }

    void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        BG__countdown = transform.Find("BG__countdown").GetComponent<Image>();
        image__countdown = transform.Find("image__countdown").GetComponent<Image>();
        text__countdown = transform.Find("text__countdown").GetComponent<Text>();
    }

    public void Begin(float time)
    {
        Init();

        timer = Timer.createTimer();
        timer.startTiming(time, this, true, false);
        UpdateState(true);
        index = 0;
        InvokeRepeating("UpdateAnimation", 0, 0.25f);
    }

    public void End()
    {
        Init();

        // timer is null until the first Begin, so this check lets End run before any Begin.
        if (timer != null && timer.gameObject != null)
        {
            timer.destory();
        }
        UpdateState(false);
        text__countdown.text = "20";
        CancelInvoke("UpdateAnimation");
        image__countdown.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Countdown/1");
    }

    void UpdateState(bool arg)
    {
        BG__countdown.enabled = true;
        text__countdown.enabled = true;
        image__countdown.enabled = true;
    }

    /// <summary>
    /// Frame counter, reset in Begin; index 9 gives 9 % 7 + 1 = 3, so "Countdown/3" is shown.
    /// </summary>
    int index = 0;
    void UpdateAnimation()
    {
        image__countdown.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Countdown/" + ((index % 7) + 1));

        index++;
    }
}
