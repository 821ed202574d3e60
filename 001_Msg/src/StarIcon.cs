/*
 * Shows a star rating from child Images taken in pairs: each even index is the empty star and the
 * odd index after it is the filled star. SetData shows the first N filled stars at once.
 * UpdateStarWithTween flies them in one by one with a sound, a tween and a camera shake, then runs
 * a one-shot callback after the last star. TryInit gathers the images lazily, including inactive
 * ones, so each public entry point calls it first. Reset puts every star back at rest and hides
 * the filled ones.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

//star图标显示
public class StarIcon : HMComponent
{

    private Image[] image__allstatsArrary;
    /// <summary>
    /// Starts at -1 so the first SetData always draws. UpdateStar skips its work when the number is
    /// unchanged.
    /// </summary>
    private int lastNumber = -1;
    private float flyTime = 0.05f;
    private float interval = 0.3f; //间隔时间

    private Action tweenEndCallBack;


    private void TryInit()
    {
        if (image__allstatsArrary != null)
        {
            return;
        }
        image__allstatsArrary = transform.GetComponentsInChildren<Image>(true);
        // An odd count would leave a background image without its filled partner, which breaks the
        // pairing.
        if (image__allstatsArrary.Length % 2 != 0)
        {
            Logger.LogError("星星图片数组非偶数");
        }
    }

    public override void SetData(object _data)
    {
        // The data must be a boxed int; any other type throws on this cast.
        int number = (int)_data;   
        TryInit();
        UpdateStar(number);
    }

    public void UpdateStarWithTween(int number,Action tweenEndcallback)
    {
        TryInit();
        this.tweenEndCallBack = tweenEndcallback;
        UpdateStarWithTween(number);
    }

    public void Reset()
    {
        TryInit();
        int count = image__allstatsArrary.Length;
        for (int i = 0; i < count; i++)
        {
            RectTransform rectTrans = image__allstatsArrary[i].GetComponent<RectTransform>();
            rectTrans.anchoredPosition = Vector2.zero;
            rectTrans.localScale = Vector3.one;
            image__allstatsArrary[i].gameObject.SetActive(i%2 == 0);
        }
    }


    private void UpdateStar(int number)
    {
        if (lastNumber == number)
        {
            return;
        }
        int count = image__allstatsArrary.Length;
        for (int j = 0; j < count; j++)
        {
            // For example, with 6 images and number 2, indexes 0, 2 and 4 are turned on first,
            // then 1 and 3. Index 5 stays hidden. A number above the pair count shows every star.
            image__allstatsArrary[j].gameObject.SetActive(j % 2 == 0);
        }
        int sshowNumber = 0;
        for (int i = 0; i < count; i++)
        {
            if (sshowNumber>=number)
            {
                break;
            }
            if (i%2 != 0)
            {
                image__allstatsArrary[i].gameObject.SetActive(true);
                sshowNumber++;
            }
        }

        lastNumber = number;
    }

    //飞动效果显示
    private void UpdateStarWithTween(int number)
    {
        int count = image__allstatsArrary.Length;
        // A zero or negative count fires the callback at once and clears it, so it runs only once.
        if (number <= 0)
        {
            if (tweenEndCallBack != null)
            {
                tweenEndCallBack();
                tweenEndCallBack = null;
            }
            return;
        }

        int sshowNumber = 0;
        for (int i = 0; i < count; i++)
        {
            if (sshowNumber >= number)
            {
                break;
            }
            if (i % 2 != 0)
            {
                MakeStarFly(image__allstatsArrary[i].GetComponent<RectTransform>(),
                        sshowNumber, number - 1);
                sshowNumber++;
            }
        }
    }

    void MakeStarFly(RectTransform rectTrans, int index,int lastStar)
    {
        // The star starts 80 units above its rest point at 1.3 scale. Its start is delayed by
        // index times interval, so the third star begins after 0.6 seconds.
        rectTrans.anchoredPosition = new Vector2(0, 80);
        rectTrans.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        DelayHelper.DelayDo(index * interval,
            current =>
            {
                AudioManager.Instance.Play__Sound(MusicEnum.StarPop, true);
                rectTrans.DOAnchorPos(Vector2.zero, flyTime);
                rectTrans.gameObject.SetActive(true);
                Action callback = null;
                // Only the star whose index equals lastStar attaches the end callback. The others
                // pass null to the shake.
                if (current == lastStar)
                {
                    callback = () => 
                    {
                        if (tweenEndCallBack != null)
                        {
                            tweenEndCallBack();
                            tweenEndCallBack = null;
                        }
                    };
                }    
                // The shake begins once the scale tween completes, and the end callback is handed
                // on to the shake, so it fires after the last shake.
                rectTrans.DOScale(Vector3.one, flyTime).OnComplete(()=>
                {
                    ShakeCamera(callback);
                });
            }, index);
    }

    void ShakeCamera(Action callback)
    {
        float x = 0.15f;
        float y = 0;
        float z = 0;
        float time = 0.2f;
        TweenHelper.ShakePosition(Camera.main.gameObject, new Vector3(x, y, z), time, true, 0, callback);
    }

}
