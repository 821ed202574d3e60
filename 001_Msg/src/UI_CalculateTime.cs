using UnityEngine;
using System;

/// <summary>
/// 倒计时接口
/// </summary>
public interface ICalculateTime
{
    /// <summary>
    /// 同步时间时候做的回调
    /// </summary>
    void CallBack_SyncTime(TimeSpan span);

    /// <summary>
    /// 计时结束之后做的回调
    /// </summary>
    void CallBack_TimeOut();
}

/// <summary>
/// 计时组件
/// </summary>
public class UI_CalculateTime : MonoBehaviour
{
    /// <summary>
    /// 总的时间
    /// </summary>
    int time;

    /// <summary>
    /// 标志是否在调用
    /// </summary>
    bool isInvoke;

    /// <summary>
    /// 时间跨度
    /// </summary>
    System.TimeSpan span;

    /// <summary>
    /// 同步计时器
    /// </summary>
    System.Action<TimeSpan> syncCalculatecallback;

    /// <summary>
    /// 超时回调
    /// </summary>
    System.Action timeoutCallback;

    /// <summary>
    /// 计时的类型
    /// </summary>
    private CalculateType calculateTypetype;

    /// <summary>
    /// 启用的时候开始计时
    /// </summary>
    void OnEnable()
    {
        // StopWhenDisable pauses on disable and resumes from the remaining seconds on enable.
        if (calculateTypetype == CalculateType.StopWhenDisable)
        {
            StartCaluclate();
        }
    }

    /// <summary>
    /// 禁用的时候停止计时。
    /// </summary>
    void OnDisable()
    {
        if (calculateTypetype == CalculateType.StopWhenDisable)
        {
            StopCalucalte();
        }
    }

    private void OnDestroy()
    {
       EndCaluclate();
    }

    /// <summary>
    /// 计时
    /// </summary>
    void CalculateTime()
    {
        // The span is built before the decrement. Starting at 3, it reports 3, 2, 1 and 0, then
        // time reaches -1 and the timeout fires once.
        span = new TimeSpan(0, 0, 0, time);
        time--;
        if (syncCalculatecallback != null)
        {
            syncCalculatecallback(span);
        }
        if (time < 0)
        {
            // Ending sets time to 0, so a later OnEnable cannot restart the count.
            EndCaluclate();
            if (timeoutCallback != null)
            {
                timeoutCallback();
            }
        }
    }

    /// <summary>
    /// 调整计时的数据
    /// </summary>
    /// <param name="iCalculateTime"></param>
    /// <param name="second"></param>
    public void SetData(ICalculateTime iCalculateTime, double second, CalculateType type = CalculateType.StopWhenDisable)
    {
        calculateTypetype = type;
        // Fractional seconds are truncated, so 4.9 becomes 4.
        time = (int)second;//设置时间的策划使用的是秒
        syncCalculatecallback = iCalculateTime.CallBack_SyncTime;
        timeoutCallback = iCalculateTime.CallBack_TimeOut;
        StartCaluclate();
    }

    /// <summary>
    /// 强制结束计时
    /// </summary>
    public void ForceEnd()
    {
        EndCaluclate();
    }

    /// <summary>
    /// 强制停止计时
    /// </summary>
    public void ForceStop()
    {
        StopCalucalte();
    }

    /// <summary>
    /// 开始计时
    /// </summary>
    void StartCaluclate()
    {
        //开始计时
        if (time > 0 && !isInvoke)
        {
            // The first tick runs at once. Time.timeScale is read only at start, so later changes
            // do not alter the interval. A time of 0 or less never starts, and no timeout fires.
            InvokeRepeating("CalculateTime", 0, 1.0f * Time.timeScale);
            isInvoke = true;
        }
    }

    /// <summary>
    /// 停止计时
    /// </summary>
    void StopCalucalte()
    {
        //停止计时
        if (isInvoke)
        {
            isInvoke = false;
            CancelInvoke("CalculateTime");
        }
    }

    /// <summary>
    /// 结束计时
    /// </summary>
    void EndCaluclate()
    {
        time = 0;
        StopCalucalte();
    }

    public bool IsInvoke()
    {
        return isInvoke;
    }
}
