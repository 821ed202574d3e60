using System;
using UnityEngine;

/// <summary>
/// Timer on an object of its own. After startTiming it reports the time to its receiver once per
/// whole second (remaining time when counting down, else elapsed time), then calls
/// CallBack_TimeOut once when the time is up. destory removes it.
/// </summary>
public class Timer : MonoBehaviour
{
    float mTotal;
    float mElapsed;
    int mLastSecond;
    bool mCountDown;
    bool mIgnoreTimeScale;
    bool mRunning;
    ICalculateTime mReceiver;

    public static Timer createTimer()
    {
        GameObject go = new GameObject("Timer");
        return go.AddComponent<Timer>();
    }

    public void startTiming(float time, ICalculateTime receiver, bool countDown, bool ignoreTimeScale)
    {
        mTotal = time;
        mElapsed = 0;
        mLastSecond = -1;
        mReceiver = receiver;
        mCountDown = countDown;
        mIgnoreTimeScale = ignoreTimeScale;
        mRunning = true;
        Report();
    }

    void Update()
    {
        if (!mRunning)
        {
            return;
        }
        mElapsed += mIgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (mElapsed >= mTotal)
        {
            mElapsed = mTotal;
            mRunning = false;
            Report();
            mReceiver.CallBack_TimeOut();
            return;
        }
        Report();
    }

    void Report()
    {
        int second = mCountDown ? Mathf.CeilToInt(mTotal - mElapsed) : Mathf.FloorToInt(mElapsed);
        if (second == mLastSecond)
        {
            return;
        }
        mLastSecond = second;
        mReceiver.CallBack_SyncTime(TimeSpan.FromSeconds(second));
    }

    public void destory()
    {
        mRunning = false;
        Destroy(gameObject);
    }
}
