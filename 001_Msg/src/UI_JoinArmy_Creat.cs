/*
 * Create-guild panel: the player enters a name and confirms, which sends CS_LEGION_CREATE with
 * that name, shows the loading indicator and hides the panel. The close button only hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;
using DataBaseSpace;
using ObjectSpace;
using Msg;
using ProtoBuf;

public class UI_JoinArmy_Creat : UI_Behaviour_Language
{
    #region Unity

    private Text text_coinconsume_num;
    private Button button__confirm;
    private Button button__close;
    private InputField input__army_name;


    #endregion

    #region Language

    private Text text__language_armyName;
    private Text text__language_confirm;
    private Text text__initial_words;

    #endregion

    protected override void OnInitWindow()
    {

        text_coinconsume_num = transform.Find("CoinConsume/text_coinconsume_num").GetComponent<Text>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        input__army_name = transform.Find("input__army_name").GetComponent<InputField>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            gameObject.SetActive(false);
        }
        else if (go == button__confirm.gameObject)
        {
            //空名字
            if (string.IsNullOrEmpty(input__army_name.text) || SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1001") == input__army_name.text)
            {
                // A name is rejected when it is empty or equals the Army1001 text.
                // UpdateShowLanguage puts that same text in the input's initial-words label, so
                // the default prompt cannot be submitted as a name. The Army1054 tip is shown and
                // nothing is sent.
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1054"));
                return;
            }

            short code = MsgCode.CS_LEGION_CREATE;
            CS_LegionCreate send = new CS_LegionCreate();
            send.name = input__army_name.text;
            Session.Send(code, send);
            // The loading indicator stays until the CS_LEGION_CREATE reply, which UI_JoinArmy
            // handles.
            Session.ShowSmallLoading__WhenSendRequestToSever();
            // The panel is hidden right after sending, without waiting for the reply.
            gameObject.SetActive(false);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // The cost comes from the literal "1:500": splitting on ':' gives ["1", "500"], and index
        // 1 is "500".
        text_coinconsume_num.text = "1:500".Split(':')[1];
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // The initial-words label is a child of the name input field.
        text__initial_words = transform.Find("input__army_name/text__initial_words").GetComponent<Text>();
        text__language_armyName = transform.Find("text__armyName").GetComponent<Text>();
        text__language_confirm = transform.Find("button__confirm/text__confirm").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__language_armyName, "ArmyUI1004");
        SetLanguageImage(text__language_confirm, "CommonUI1025");
        SetLanguageImage(text__initial_words, "Army1001");
    }
}
