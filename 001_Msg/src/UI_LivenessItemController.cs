/*
 * Drives one activeness reward chest slot, whose index comes from the last character of its
 * object's name. On each open it compares the player's activeness with the chest's required value
 * and checks whether the box was already claimed, then picks one of three looks: locked and
 * closed, opened, or closed and shaking to invite a claim. Clicking a claimable box passes the
 * index to UI_Task_Main_Perday.OnBoxButtonOnClick; any other click shows a shared reward preview
 * window that is created once and then reused. The shake is a paused, reusable tween replayed on a
 * repeating timer that stops when the slot is disabled or stops being claimable.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_LivenessItemController : UI_Behaviour_Language
{
    private bool canReceiveAward;
    private GameObject gameObject__button__scorebox_open;
    private GameObject gameObject__button__scorebox_closed;

    private Button close__Button;

    private Button open__Button;
    private DG.Tweening.Tween tween;

    private int id;

    private Text image_word;

    protected override void OnInitWindow()
    {
        // The object name must end in a digit or int.Parse throws; for example "Box3" gives id 3,
        // while a two-digit suffix such as "Box12" yields only 2.
        id = int.Parse(this.gameObject.name[this.name.Length - 1].ToString());
        close__Button = transform.Find("button__scorebox_closed").GetComponent<Button>();
        open__Button = transform.Find("button__scorebox_open").GetComponent<Button>();
        gameObject__button__scorebox_closed = transform.Find("button__scorebox_closed").gameObject;
        gameObject__button__scorebox_open = transform.Find("button__scorebox_open").gameObject;
        image_word = transform.Find("text__word").GetComponent<Text>();
        // The tween is built once and paused with auto-kill off, so the same 2.5-second shake of
        // up to 40 degrees about Z can be replayed and rewound instead of being recreated each
        // time.
        tween = gameObject__button__scorebox_closed.GetComponent<RectTransform>().DOShakeRotation(2.5f, new Vector3(0f, 0f, 40f), 40, 120).SetAutoKill(false).Pause();
        UGUI_EventListener.Get(close__Button.gameObject).onClick = OnCLick;
        UGUI_EventListener.Get(open__Button.gameObject).onClick = OnCLick;
    }

    private void ShakeTheItem()
    {
        if (gameObject__button__scorebox_closed)
        {
            tween.PlayForward();
            // The delay matches the tween length, so each shake plays once and snaps back; with
            // the 3.5-second repeat in BeginShake this leaves about one second of stillness
            // between shakes.
            DelayHelper.DelayDo(2.5f, delegate { tween.Rewind(true); });
        }
    }

    private void OnCLick(GameObject go)
    {
        // A closed box either claims, when OnOpenWindow marked it claimable, or previews its
        // rewards as not yet received; an open box always previews as received.
        if (go == close__Button.gameObject)
        {
            if (canReceiveAward)
            {
                UI_Task_Main_Perday.OnBoxButtonOnClick(id);
            }
            else if (!canReceiveAward)
            {
                OpenCheck(false);
            }
        }
        else if (go == open__Button.gameObject)
        {
            OpenCheck(true);
        }
    }

    UI_Task_ActiveChest uiTaskActiveChest;

    private void OpenCheck(bool haveRecieved)
    {
        // The preview window loads asynchronously under the great-grandparent transform on the
        // first call only; later calls reuse the cached component.
        if (uiTaskActiveChest == null)
            ResMan.Instance.AddUIAsync("UI_Common_Chest", transform.parent.parent.parent, (go) =>
            {
                if (go != null) uiTaskActiveChest = go.GetOrAddComponent<UI_Task_ActiveChest>();
                uiTaskActiveChest.OpenWindow(haveRecieved, id);
            });
        else uiTaskActiveChest.OpenWindow(haveRecieved, id);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        var currentCondition = ResMan.Instance.LoadCSV_TaskActivenessReward(id);
        // Insufficient activeness is checked before the claimed flag, so a box below its threshold
        // always stays closed and still.
        if (currentCondition > ClientDateBase.Instance().MainTaskData.Activeness)
        {
            gameObject__button__scorebox_open.SetActive(false);
            gameObject__button__scorebox_closed.SetActive(true);
            canReceiveAward = false;
            EndShake();
        }
        else if (ClientDateBase.Instance().MainTaskData.HavelivenessBoxRecieved(id))
        {
            canReceiveAward = false;
            gameObject__button__scorebox_open.SetActive(true);
            gameObject__button__scorebox_closed.SetActive(false);
            EndShake();
        }
        else
        {
            gameObject__button__scorebox_open.SetActive(false);
            gameObject__button__scorebox_closed.SetActive(true);
            BeginShake();
            canReceiveAward = true;
        }
    }

    protected override void UI_OnDisable()
    {
        EndShake();
    }

    //激活宝箱的时候才开启定时器，将闪烁设置为定时，用完就停掉定时器防止内存泄漏
    private bool isShaking = false;

    private void BeginShake()
    {
        // The guard keeps OnOpenWindow from stacking a second repeating invoke when it runs again
        // on a box that is already claimable.
        if (!isShaking)
        {
            InvokeRepeating("ShakeTheItem", 0, 3.5f);
            isShaking = true;
        }
    }

    private void EndShake()
    {
        if (isShaking)
        {
            this.CancelInvoke("ShakeTheItem");
            // Rewinding returns the box to its resting rotation in case a shake was mid-play.
            tween.Rewind(true);
            isShaking = false;
        }
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image_word, "HowToPlayUI1005");
        string a = image_word.text;
        // The localized template holds a %1 placeholder, which is filled with this chest's
        // required activeness.
        image_word.text = a.Replace("%1", ResMan.Instance.LoadCSV_TaskActivenessReward(id).ToString());
    }
}
