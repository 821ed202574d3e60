/*
 * Confirmation dialog for paying to open a ladder chest before its countdown ends. OnOpenWindow
 * expects objects[0] as a boxed double price and objects[1] as a boxed int box id, and shows the
 * price in the Ladder1008 text. Confirm sends CS_LADDER_BOX_AWARD with type 1 for that box and
 * resets the id, and every click ends by hiding the dialog.
 */
using System;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Ladder_ImmediatelyOpen : UI_Behaviour_Language
{
    private Text text_exit_confirm;
    private Button button__confirm;
    private Button button__cancel;
    private Button button__close;

    private Text image__Language_TopTitle;
    private Text image__Language_Confirm;
    private Text image__Language_Cancel;

    protected override void OnInitWindow()
    {
        button__confirm = transform.Find("ButtonGroup/button__confirm").GetComponent<Button>();
        button__cancel = transform.Find("ButtonGroup/button__cancel").GetComponent<Button>();
        button__close = transform.Find("ButtonGroup/button__close").GetComponent<Button>();
        text_exit_confirm = transform.Find("text__confirm").GetComponent<Text>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
    }

    /// <summary>
    /// Box to pay for; -1 when no box is pending.
    /// </summary>
    private int boxid = -1;

    private void OnClick(GameObject go)
    {
        if (go == this.button__close.gameObject)
        {
            this.gameObject.SetActive(false);
        }
        else if (go == this.button__cancel.gameObject)
        {
            this.gameObject.SetActive(false);
        }
        else if (go == this.button__confirm.gameObject)
        {
            var pkg = new CS_arenaBoxGet();
            pkg.boxId = boxid;
            pkg.type = 1;
            Session.Send(MsgCode.CS_LADDER_BOX_AWARD, pkg);
            boxid = -1;
        }

        // Reached by every click, so each button ends by hiding the dialog.
        this.gameObject.SetActive(false);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        var count = (double)objects[0];
        boxid = (int)objects[1];
        // The price is shown with double.ToString, e.g. 8 for a price of 8.0.
        text_exit_confirm.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1008", false, false).Replace("%1",count.ToString());
    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        this.image__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        this.image__Language_Confirm = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
        this.image__Language_Cancel = button__cancel.transform.Find("text__cancel").GetComponent<Text>();
    }
    /// <summary>
    /// Sets the title, confirm and cancel labels from language keys.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        this.SetLanguageImage(this.image__Language_TopTitle, "LadderUI1009", false);
        this.SetLanguageImage(this.image__Language_Confirm, "CommonUI1025", false);
        this.SetLanguageImage(this.image__Language_Cancel, "CommonUI1026", false);
    }
}
