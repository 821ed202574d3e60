/*
 * Queues confirmation messages and shows them one at a time in a single message box. ShowMessage
 * writes a MessageDefine into a shared static channel and creates the box only when no
 * UI_MessageBox exists, so a box that is already open picks up queued entries later. An OK or
 * close click reports true or false to the current message's callback. The box then reads the next
 * queued message, or destroys itself when the queue is empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MessageDefine
{
    public System.Action<bool> callback;

    public string msg = string.Empty;

    public MessageDefine(string msg, System.Action<bool> callback = null)
    {
        this.msg = msg;
        this.callback = callback;
    }
}

public class MessageBox : UI_Behaviour_Language
{
    /// <summary>
    /// Shared by all MessageBox instances. An entry stays here until procMessage reads it.
    /// </summary>
    public static Channel messageList = new Channel();

    private Text text__message;
    private Text text__title;
    private Button button__OK;
    private Button button__close;

    private System.Action<bool> callback;

    private void OnButtonClick(GameObject go)
    {
        if (go == button__OK.gameObject || go == button__close.gameObject)
        {
            if (callback != null)
            {
                // The callback is cleared after one call, so a second click on the same message
                // cannot fire it again.
                callback(go == button__OK.gameObject ? true : false);
                callback = null;
            }

            if (messageList.Count <= 0)
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                procMessage();
            }
        }
    }
    /// <summary>
    /// Runs OnInitWindow each time, which finds the child components again and rebinds the click
    /// handlers, before it reads one queued message. The read relies on the queue being non-empty:
    /// ShowMessage writes first, and OnButtonClick checks Count first.
    /// </summary>
    private void procMessage()
    {
        OnInitWindow();

        gameObject.SetActive(true);
        MessageDefine messageDefine = messageList.Read<MessageDefine>();

        text__message.text = messageDefine.msg == "Please check your network and retry" ? "Confirm" : messageDefine.msg;

        callback = messageDefine.callback;
    }
    public static void ShowMessage(string msgInfo, System.Action<bool> callback = null)
    {
        messageList.Write(new MessageDefine(msgInfo, callback));
        // When a box is already on screen, the new message waits in the queue until the current
        // one is dismissed.
        if (ResMan.Instance.IsNotExistUI("UI_MessageBox"))
        {
            MessageBox messageBox = ResMan.Instance.LoadMessageBox();
            messageBox.procMessage();
        }
    }
    public static void ShowMessage_Language(string language_id, System.Action<bool> callback = null)
    {
        string content = ResMan.Instance.LoadCSV_Language(language_id);
        ShowMessage(content, callback);
    }
    public static void ShowErrorCode(int errCode)
    {
        string info = ResMan.Instance.LoadCSV_ErrorInfo_String(errCode);
        ShowMessage(info);
    }

    protected override void OnInitWindow()
    {

        button__OK = transform.Find("button__OK").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        
        text__message = transform.Find("text__message").GetComponent<Text>();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();

        UGUI_EventListener.Get(button__OK.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnButtonClick;
        
    }

    protected override void OnOpenWindow(params object[] objects)
    {
    }

    private Text _textConfirm;

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        _textConfirm = button__OK.transform.Find("text__confirm").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(_textConfirm, "CommonUI1025");
        SetLanguageImage(text__title, "CommonUI1034");
    }    
}
