/*
 * Shows one activeness reward box. Its id comes from the last character of the object's name, and
 * its label shows the activeness that box needs. Each open compares the player's activeness and
 * the box's received state to pick one of three looks. Only the claimable look starts a repeating
 * shake, and disabling the object cancels it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Common_RewardItem : UI_Behaviour
{
    public int id;
    private Text text__item_num;
    private GameObject gameObject__button__scorebox_open;
    private GameObject gameObject__button__scorebox_closed;
    Button m__Button;
    Tween tween;

    protected override void OnInitWindow()
    {
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        // Only one digit is read, so an object named "...3" gets id 3, and a name ending in "12"
        // also gives 2.
        id = int.Parse(gameObject.name[name.Length-1].ToString());
        m__Button = transform.Find("button__scorebox_closed").GetComponent<Button>();
        gameObject__button__scorebox_closed = transform.Find("button__scorebox_closed").gameObject;
        gameObject__button__scorebox_open = transform.Find("button__scorebox_open").gameObject;
        UGUI_EventListener.Get(m__Button.gameObject).onClick = OnCLick;
        text__item_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Task1004").Replace("%1",SingletonGeneric<ResMan>.Instance.LoadCSV_TaskActivenessReward(id).ToString());
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // The three cases are: not enough activeness (closed and disabled), already received
        // (open), or claimable (closed, enabled and shaking).
        int needAcitveness = SingletonGeneric<ResMan>.Instance.LoadCSV_TaskActivenessReward(id);
        if (needAcitveness> ClientDateBase.Instance().MainTaskData.Activeness)
        {
            gameObject__button__scorebox_open.SetActive(false);
            gameObject__button__scorebox_closed.SetActive(true);
            m__Button.enabled =false;
        }
        else if (ClientDateBase.Instance().MainTaskData.HavelivenessBoxRecieved(id))
        {
            //已领取
            gameObject__button__scorebox_open.SetActive(true);
            gameObject__button__scorebox_closed.SetActive(false);
        }
        else
        {
            gameObject__button__scorebox_open.SetActive(false);
            gameObject__button__scorebox_closed.SetActive(true);
            m__Button.enabled =true;
            // The shake starts at once and repeats every 3.5 s; each shake lasts 2.5 s, so there
            // is about 1 s of rest between shakes.
            InvokeRepeating("ShakeTheItem", 0, 3.5f);
        }
    }

    protected override void UI_OnDisable()
    {
        CancelInvoke("ShakeTheItem");
        tween.Rewind();
    }

    void ShakeTheItem()
    {
        // Unity's bool test on the GameObject is false when it is destroyed, and then the open box
        // is shaken instead.
        if (gameObject__button__scorebox_closed)
        {
            tween = gameObject__button__scorebox_closed.GetComponent<RectTransform>().DOShakeRotation(2.5f, new Vector3(0, 0, 40), 40, 120);
        }
        else
        {
             tween = gameObject__button__scorebox_open.GetComponent<RectTransform>().DOShakeRotation(2.5f, new Vector3(0, 0, 40), 40, 120);
        }    
    }

    void OnCLick(GameObject go)
    {
        if (go == m__Button.gameObject)
        {
            if (m__Button.enabled)
            {
            }

        }
    }
}
