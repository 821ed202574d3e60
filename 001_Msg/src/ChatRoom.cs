/*
 * Wraps the voice SDK for voice chat and builds the text and voice chat packets. Init registers a
 * volume listener and starts the SDK; Login signs in with an id made of server and player id.
 * StartTalk records to a new file and stores the channel and target; StopTalk stops, uploads, and
 * on a successful upload sends the file URL as a voice message. Static fields carry channel,
 * target and paths between these calls, so StartTalk must come before StopTalk, and SpeechToText
 * reads the path from the last StopTalk.
 */
using UnityEngine;
using System;
using YunvaIM;
using Msg;
using DataBaseSpace;
using Module.Log;

public class ChatRoom
{
	const uint YUNVA_APP_ID = 0; // placeholder for the voice service app id
	static string filePath = string.Empty;
	static string recordPath = string.Empty;
	static string recordUrlPath = string.Empty;
	/// <summary>
	/// Written by StartTalk and read later in StopTalk's upload callback.
	/// </summary>
	static ChatRoomChannel currentChannel;
	static int talkToPlayerId;
	public static Action OnPlayComplete;

	public static void Init ()
	{
		try{
			EventListenerManager.AddListener (ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, ImRecordVolume);
			// Only a result of 0 counts as success; other codes and thrown exceptions are just
			// logged.
			int  result = MonoSingleton<YunVaImSDK>.instance.YunVa_Init(0, YUNVA_APP_ID, Application.persistentDataPath, false, false);
			if( result == 0)
			{
				Logger.Log ("ChatRoom ChatRoom 初始化成功...");
			} else{
				Logger.Log ("ChatRoom ChatRoom 初始化失败...");
			}
		}catch(System.Exception )
		{
			Logger.LogWarn("ChatRoom Init Failed");
		}
	}

	public static void Login()
	{
		try{
			// Doubled braces are literal braces in string.Format; e.g. server 5 and player 1001
			// give nickname and uid both "5_1001".
			string format = "{{\"nickname\":\"{0}\",\"uid\":\"{1}\"}}";
			string userId = Session.SERVER_ID + "_" + SceneSTable.Instance.SelfVO.playerId;
			string param = string.Format(format, userId, userId);
            string[] channels = new string[2] {
            "0x001",
            "0x002"
            };
			MonoSingleton<YunVaImSDK>.instance.YunVaOnLogin(param, "1111", channels, 0, (ImThirdLoginResp data)=>{
				if( data.result == 0)
				{
					Logger.Log(string.Format("ChatRoom 登录成功，昵称:{0},用户ID:{1}", data.nickName, data.userId));
					MonoSingleton <YunVaImSDK>.instance.RecordSetInfoReq(true);
				}
				else{
					Logger.Log(string.Format("ChatRoom 登录失败，错误消息：{0}", data.msg));
				}
			});
		}catch(System.Exception )
		{
			Logger.LogWarn("ChatRoom Login Failed");
		}
	}

	public static void StartTalk(ChatRoomChannel channel, int playerId = -1)
	{
		Logger.Log("ChatRoom 正在录音中。。。。。。");
		
		
		try{
			currentChannel = channel;
			talkToPlayerId = playerId;
			// Naming the file after the current file time gives each recording its own .amr file.
			filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
			Logger.Log("ChatRoom FilePath:" + filePath);
			int result = MonoSingleton<YunVaImSDK>.instance.RecordStartRequest(filePath, 1, string.Empty);
			if( result != 0)
			{
				MessageBox.ShowMessage_Language("Talking1009", null);
				Logger.Log("ChatRoom 录音设备当前不可用");
			}
		}catch(System.Exception ){}
	}

	public static void StopTalk()
	{
		Logger.Log("ChatRoom 停止录音.........");
		// Starts at 10000 and is replaced by the duration from the stop callback; the upload
		// callback sends whatever value it holds then.
		int fileTime = 10000;
		MonoSingleton<YunVaImSDK>.instance.RecordStopRequest(data1 => {
			recordPath = data1.strfilepath;
			fileTime = Convert.ToInt32(data1.time);
			Logger.Log ("ChatRoom 停止录音返回:" + recordPath);
		},
			data2 => {
				Logger.Log("ChatRoom 上传返回:" + data2.fileurl);
				// Only a successful upload sends a message, and that message carries the URL, not
				// the audio.
				if(data2.result == 0)
				{
					recordUrlPath = data2.fileurl;
					SendAudioMessage(recordUrlPath, (int)currentChannel, talkToPlayerId, fileTime);
				}
			},
			data3 =>{
				Logger.Log("ChatRoom 识别返回:" + data3.text);
			});
	}
	
	static void ImRecordVolume(object data)
	{
		ImRecordVolumeNotify temp = data as ImRecordVolumeNotify;
		// Only logs the reported volume.
		Debug.Log("ImRecordVolumeNotify:v_volume=" + temp.v_volume);
	}

	public static void PlayAudio(string fileUrl)
	{
		Logger.Log ("ChatRoom 播放语音.........");
		try{
			string timestamp = DateTime.Now.ToFileTime().ToString();
			MonoSingleton<YunVaImSDK>.instance.RecordStartPlayRequest(string.Empty, fileUrl, timestamp, data2 => {
				if (data2.result == 0u) {	
					Logger.Log ("ChatRoom 播放成功");
				}else{
					Logger.Log ("ChatRoom 播放失败");
				}
			});
		}catch(System.Exception ){}
	}
	/// <summary>
	/// Stops the play audio.
	/// </summary>
	public static void StopPlayAudio()
	{
		Logger.Log ("ChatRoom 停止播放");
		MonoSingleton<YunVaImSDK>.instance.RecordStopPlayRequest();
	}

	public static void SpeechToText()
	{
		Logger.Log ("ChatRoom 语音识别");
		string timestamp = DateTime.Now.ToFileTime().ToString();
		// Recognizes the file from the last StopTalk, not the one being recorded.
		MonoSingleton<YunVaImSDK>.instance.SpeechStartRequest(recordPath, timestamp, data3 => {
			if (data3.result == 0) {
				Logger.Log ("ChatRoom 识别成功，识别内容:" + data3.text);
			} else {
				Logger.Log ("ChatRoom 识别失败，原因:" + data3.msg);
			}
		}, 0, string.Empty);
	}

	public static void LoginOut()
	{
		Logger.Log("ChatRoom LoginOut");
		try{
			MonoSingleton<YunVaImSDK>.instance.YunVaLogOut();
		}catch(System.Exception ){}
	}


	public static void SendMessage_ToPlayer( int player_id, string text)
	{
		CS_ChatSend dd = new CS_ChatSend();
		// Channel 3 with targetId addresses one player; unlike SendMessage, the packet carries the
		// server time and is also stored in the local TalkingData.
		dd.channelId = 3;
		dd.msg = text;
		dd.heroId = SceneSTable.Instance.SelfVO.heroId;
		dd.isVoice = false;
		dd.nickName = SceneSTable.Instance.SelfVO.playerName;
		dd.vipLv = SceneSTable.Instance.SelfVO.vipLv;
		dd.time = ClientTimeData.GetServerTime();
		dd.targetId = player_id;
		ChatTcpManager.Instance.Send(MsgCode.CS_CHAT_SEND_MESSAGE, dd);
		ClientDateBase.Instance().TalkingData.AddTalkingData__Text(dd);
	}
	public static void SendMessage(string text, int channel)
	{
		CS_ChatSend dd = new CS_ChatSend();
		dd.channelId = channel;
		dd.msg = text;
		dd.heroId = SceneSTable.Instance.SelfVO.heroId;
		dd.isVoice = false;
		dd.nickName = SceneSTable.Instance.SelfVO.playerName;
		dd.vipLv = SceneSTable.Instance.SelfVO.vipLv;
		// No target or time is set on this packet.
		ChatTcpManager.Instance.Send(MsgCode.CS_CHAT_SEND_MESSAGE, dd);
	}
	public static void SendAudioMessage(string fileUrl, int channel, int toPlayerId, int fileTime)
	{
		CS_ChatSend dd = new CS_ChatSend();
		dd.channelId = channel;
		// For voice messages msg holds the uploaded file URL, with isVoice and voiceLength set.
		dd.msg = fileUrl;
		dd.heroId = SceneSTable.Instance.SelfVO.heroId;
		dd.isVoice = true;
		dd.nickName = SceneSTable.Instance.SelfVO.playerName;
		dd.vipLv = SceneSTable.Instance.SelfVO.vipLv;
		dd.targetId = toPlayerId;
		dd.voiceLength = fileTime;
		ChatTcpManager.Instance.Send(MsgCode.CS_CHAT_SEND_MESSAGE, dd);
	}
}
