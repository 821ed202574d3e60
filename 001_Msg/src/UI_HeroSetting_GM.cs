/*
 * Lets a user type a command and send it to the server as a GmCmd, then shows the cmd text of the
 * GmCmd reply in the feedback label and clears the field. UI_Awake registers this window for
 * SC_GMCMD packets, and replies arrive through MsgCallBack. OnInitWindow must run before any click
 * or reply, because it looks up the widgets those handlers write to.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataTable;
using DarkTonic.MasterAudio;
using Msg;
using ProtoBuf;

public class UI_HeroSetting_GM : UI_Behaviour_Language
{

	private Button button__confirm;

	private InputField input__cdkey;

	private Text text_feedback;

	private Text text_GM;


	protected override void UI_Awake()
	{
		base.UI_Awake ();
		MsgManager.Instance.AddMsgCallBack (MsgCode.SC_GMCMD, this);
	}


	void OnGMSeverMessage_CallBack(string content)
	{
		text_feedback.text = content;
		input__cdkey.text = string.Empty;
	}
	protected override void OnInitWindow()
	{
		button__confirm = transform.Find ("button__confirm").GetComponent<Button> ();
		input__cdkey = transform.Find ("input__cdkey").GetComponent<InputField> ();
		text_feedback = transform.Find ("text_feedback").GetComponent<Text> ();
		text_GM = transform.Find ("text_GM").GetComponent<Text> ();

		UGUI_EventListener.Get (button__confirm.gameObject).onClick = OnClick;	
	}

	private void OnClick(GameObject go)
	{
		// Only the confirm button sends, and the raw input text goes out unchanged, including an
		// empty string.
		if (go == button__confirm.gameObject)
        {
			int result = 152;
            GmCmd cmd = new GmCmd();
			cmd.cmd = input__cdkey.text;
            // Session.Send takes the message code as a short, so the value is cast first.
            Session.Send((short)result, cmd);
		}
	}

	protected override void  UI_OnDisable()
	{
		base.UI_OnDisable ();
		// Clearing both fields on disable makes the window reopen blank, with no old reply or
		// typed command.
		text_feedback.text = string.Empty;
		input__cdkey.text = string.Empty;
    }
	protected override void OnOpenWindow( params object[] objects)
	{
		
    }

	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage ();
		text_GM.text = ResMan.Instance.LoadCSV_Language ("Setting1009", false, false);
	}

	public override void MsgCallBack(Packet pack)
	{
        Msg.GmCmd info = pack.ReadProtobuf<Msg.GmCmd>();
        OnGMSeverMessage_CallBack(info.cmd);
    }


}
