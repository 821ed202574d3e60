// Stand-in for the YunvaIM voice SDK's native side (YunVaImSDK, the replies it hands back, and its
// notice listeners; the SDK's own C# half is 001_Msg/src/YunvaIM). The voice service is not
// rebuilt: calls succeed on this machine without a network. A recording is an empty file (no
// microphone: the volume notice reports silence), an upload leaves the file where it is and answers
// its file:// address, playing ends at once (no speaker) and speech recognition hears nothing. The
// replies come back on the next frame, from Update, as the SDK's do from its native thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace YunvaIM
{
    /// <summary>The native side's command channels. The stand-in sends no native command, so it names none.</summary>
    public enum CmdChannel
    {
    }

    public enum ProtocolEnum
    {
        IM_RECORD_VOLUME_NOTIFY,
    }

    /// <summary>The listeners of the SDK's notices, by notice.</summary>
    public static class EventListenerManager
    {
        static readonly Dictionary<ProtocolEnum, Callback<object>> listeners = new Dictionary<ProtocolEnum, Callback<object>>();

        public static void AddListener(ProtocolEnum protocol, Callback<object> listener)
        {
            Callback<object> current;
            listeners.TryGetValue(protocol, out current);
            listeners[protocol] = current + listener;
        }

        internal static void Send(ProtocolEnum protocol, object data)
        {
            Callback<object> listener;
            if (listeners.TryGetValue(protocol, out listener) && listener != null) listener(data);
        }
    }

    public class ImThirdLoginResp
    {
        public int result;
        public string msg;
        public string userId;
        public string nickName;
    }

    public class ImRecordVolumeNotify
    {
        public int v_volume;
    }

    public class ImAudioRecordResp
    {
        public string strfilepath;
        /// <summary>Length in milliseconds.</summary>
        public uint time;
    }

    public class ImUploadFileResp
    {
        public int result;
        public string fileurl;
    }

    public class ImSpeechStopResp
    {
        public int result;
        public string msg;
        public string text;
    }

    public class ImAudioPlayResp
    {
        public uint result;
    }

    public class YunVaImSDK : MonoBehaviour
    {
        readonly Queue<Action> replies = new Queue<Action>();
        bool volumeNotice;
        string recordingPath;
        float recordingStart;

        void Update()
        {
            while (replies.Count > 0) replies.Dequeue()();
        }

        void Reply<T>(Callback<T> callback, T data)
        {
            if (callback != null) replies.Enqueue(() => callback(data));
        }

        /// <summary>Returns 0: ready.</summary>
        public int YunVa_Init(int context, uint appId, string path, bool isTest, bool oversea)
        {
            return 0;
        }

        /// <summary>Logs in the user named in the JSON (nickname, uid).</summary>
        public void YunVaOnLogin(string tt, string gameServerId, string[] wildCard, int readStatus, Callback<ImThirdLoginResp> callback)
        {
            JsonElement user = JsonDocument.Parse(tt).RootElement;
            Reply(callback, new ImThirdLoginResp
            {
                result = 0,
                msg = string.Empty,
                userId = user.GetProperty("uid").GetString(),
                nickName = user.GetProperty("nickname").GetString(),
            });
        }

        /// <summary>Turns the volume notice of recordings on or off.</summary>
        public void RecordSetInfoReq(bool isOpenVolume)
        {
            volumeNotice = isOpenVolume;
        }

        /// <summary>Starts recording to the file; returns 0: started.</summary>
        public int RecordStartRequest(string filePath, int speech, string ext)
        {
            recordingPath = filePath;
            recordingStart = Time.time;
            if (volumeNotice) replies.Enqueue(() => EventListenerManager.Send(ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, new ImRecordVolumeNotify { v_volume = 0 }));
            return 0;
        }

        /// <summary>Stops the recording, if one runs, then answers it, its upload and its recognition.</summary>
        public void RecordStopRequest(Callback<ImAudioRecordResp> recordStopCallback, Callback<ImUploadFileResp> uploadCallback, Callback<ImSpeechStopResp> speechCallback)
        {
            string path = recordingPath;
            recordingPath = null;
            if (path == null) return;
            File.WriteAllBytes(path, new byte[0]);
            Reply(recordStopCallback, new ImAudioRecordResp { strfilepath = path, time = (uint)((Time.time - recordingStart) * 1000f) });
            Reply(uploadCallback, new ImUploadFileResp { result = 0, fileurl = new Uri(Path.GetFullPath(path)).AbsoluteUri });
            Reply(speechCallback, new ImSpeechStopResp { result = 0, msg = string.Empty, text = string.Empty });
        }

        public void RecordStartPlayRequest(string filePath, string url, string ext, Callback<ImAudioPlayResp> callback)
        {
            Reply(callback, new ImAudioPlayResp { result = 0u });
        }

        public void RecordStopPlayRequest()
        {
        }

        /// <summary>Recognises the speech in a recorded file: silence, so no text; fails when there is no such file.</summary>
        public void SpeechStartRequest(string filePath, string ext, Callback<ImSpeechStopResp> callback, int type, string url)
        {
            bool found = !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
            Reply(callback, new ImSpeechStopResp { result = found ? 0 : 1, msg = found ? string.Empty : "no recording at " + filePath, text = string.Empty });
        }

        public void YunVaLogOut()
        {
        }
    }
}
