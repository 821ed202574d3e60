/*
 * Plays the DOTweenAnimation components on the same GameObject in several patterns: one at a time
 * in turn, by index, a listed set, all at once, chained one after another, chained in a loop, or
 * toggled forward and backward. Lists are comma-separated indices into the GetComponents order.
 * Start can invoke one of the public methods by name through SendMessage, passing the args string
 * when it is set.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Tool_DOTweenHelper : MonoBehaviour
{
    public float delay;
    public bool autoRun;
    public string methodName = string.Empty;
    public string args = string.Empty;
    /// <summary>
    /// Index of the last tween played by DOPlay__Next; it starts at -1 so the first call plays
    /// index 0.
    /// </summary>
    private int _playCount = -1;
    /// <summary>
    /// The three toggle flags are independent, so each forward/backward method keeps its own
    /// direction.
    /// </summary>
    private bool isBack = false;
    private bool isBack_List = false;
    private bool isBack_All = false;

    private void Start()
    {
        if (delay < 0) delay = 0.0f;
        if (autoRun)
        {
            if (args == string.Empty || args == null)
            {
                SendMessage(methodName);
            }
            else
            {
                // SendMessage passes args as a string, so the named method must accept a single
                // string parameter here.
                SendMessage(methodName, args);
            }
        }
    }

    private void runTween(DOTweenAnimation anim)
    {
        if (anim != null && anim.tween != null)
        {
            // A finished tween is restarted from the beginning; otherwise Play resumes a paused or
            // not yet started one.
            if (anim.tween.IsComplete())
            {
                anim.tween.Restart(true);
            }
            else
            {
                anim.tween.Play();
            }
        }
    }

    private void callback_PlayQueue(DOTweenAnimation[] args)
    {
        var curAnim = args[0];
        var nextAnim = args[1];
        // Clears the component's onComplete field once the chain moves on; the tween's own
        // completion callback is set separately.
        curAnim.onComplete = null;
        runTween(nextAnim);
    }

    private void callback_PlayLoop(DOTweenAnimation[] args)
    {
        var nextAnim = args[1];
        runTween(nextAnim);
    }

    public void DOPlay__Next()
    {
        var arrAnim = GetComponents<DOTweenAnimation>();
        _playCount += 1;
        // Wraps around, e.g. with 3 components successive calls play 0, 1, 2, 0 and so on.
        if (_playCount >= arrAnim.Length)
        {
            _playCount = 0;
        }
        var anim = arrAnim[_playCount];
        runTween(anim);
    }

    public void DOPlay__Queue(string playList)
    {
        var arr = playList.Split(',');
        var arrAnim = GetComponents<DOTweenAnimation>();
        var queue = new Queue<DOTweenAnimation>();
        foreach (var value in arr)
        {
            var idx = int.Parse(value);
            // Out-of-range indices are skipped.
            if (idx >= arrAnim.Length) continue;
            queue.Enqueue(arrAnim[idx]);
        }

        if (queue.Count == 0) return;

        var anim = queue.Dequeue();
        var curAnim = anim;
        var nextAnim = queue.Count > 0 ? queue.Dequeue() : null;
        // Links each tween's completion to starting the next, e.g. "2,0,1" makes 2 start 0 and 0
        // start 1; the last tween gets no link, and then only the first is played.
        while (nextAnim != null)
        {
            var dtArgs = new[] {curAnim, nextAnim};
            curAnim.tween.OnComplete(() => { callback_PlayQueue(dtArgs); });
            curAnim = nextAnim;
            nextAnim = queue.Count > 0 ? queue.Dequeue() : null;
        }
        runTween(anim);
    }

    public void DOPlay__QueueLoop(string playList)
    {
        var arr = playList.Split(',');
        var arrAnim = GetComponents<DOTweenAnimation>();
        var queue = new Queue<DOTweenAnimation>();
        foreach (var value in arr)
        {
            var idx = int.Parse(value);
            if (idx >= arrAnim.Length) continue;
            queue.Enqueue(arrAnim[idx]);
        }

        if (queue.Count == 0) return;

        var anim = queue.Dequeue();
        var curAnim = anim;
        var nextAnim = queue.Count > 0 ? queue.Dequeue() : null;
        // Like DOPlay__Queue, but the last tween links back to the first, so "0,1,2" runs 0, 1, 2,
        // 0 and on; a single index restarts itself each time it completes.
        while (true)
        {
            var isLoopEnd = nextAnim == null;
            var dtArgs = new[] {curAnim, !isLoopEnd ? nextAnim : anim};
            curAnim.tween.OnComplete(() => { callback_PlayLoop(dtArgs); });
            if (isLoopEnd) break;
            curAnim = nextAnim;
            nextAnim = queue.Count > 0 ? queue.Dequeue() : null;
        }
        runTween(anim);
    }

    public void DOPlay__AllLoop()
    {
        var arrAnim = GetComponents<DOTweenAnimation>();
        var list = string.Empty;
        // Builds "0,1,2" for three components, so every tween loops in component order.
        for (var i = 0; i < arrAnim.Length; i++)
        {
            list += (i != 0) ? ("," + i) : i.ToString();
        }
        DOPlay__QueueLoop(list);
    }

    public void DOPlay__Index(int index)
    {
        var arrAnim = GetComponents<DOTweenAnimation>();
        if (index < arrAnim.Length)
        {
            runTween(arrAnim[index]);
        }
    }

    public void DOPlay__List(string playList)
    {
        var arr = playList.Split(',');
        var arrAnim = GetComponents<DOTweenAnimation>();
        foreach (var value in arr)
        {
            var idx = int.Parse(value);
            if (idx >= arrAnim.Length) continue;
            runTween(arrAnim[idx]);
        }
    }

    public void DOPlay__All()
    {
        var arrAnim = GetComponents<DOTweenAnimation>();
        for (var i = 0; i < arrAnim.Length; i++)
        {
            runTween(arrAnim[i]);
        }
    }

    public void DOPlay__Forward_and_Backward()
    {
        var anim = GetComponent<DOTweenAnimation>();
        if (anim == null)
        {
            return;
        }

        if (isBack)
        {
            anim.DOPlayBackwards();
        }
        else 
        {
            anim.DOPlayForward();
        }

        // The first call plays forward and the next one backward.
        isBack = !isBack;
    }

    public void DOPlay__Forward_and_Backward_List(string playList)
    {
        var arr = playList.Split(',');
        var arrAnim = GetComponents<DOTweenAnimation>();
        foreach (var value in arr)
        {
            var idx = int.Parse(value);
            if (isBack_List)
            {
                arrAnim[idx].DOPlayBackwards();
            }
            else
            {
                arrAnim[idx].DOPlayForward();
            }
        }

        isBack_List = !isBack_List;
    }

    public void DOPlay__Forward_and_Backward_All()
    {
        var arrAnim = GetComponents<DOTweenAnimation>();
        for (var i = 0; i < arrAnim.Length; i++)
        {
            if (isBack_All)
            {
                arrAnim[i].DOPlayBackwards();
            }
            else
            {
                arrAnim[i].DOPlayForward();
            }
        }

        isBack_All = !isBack_All;
    }
}
