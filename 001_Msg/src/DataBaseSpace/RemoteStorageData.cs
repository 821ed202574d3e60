/*
 * Reads key-value records from the server asynchronously. RemoteGets tags each request with an
 * incrementing id and stores its callback under that id. OnResult matches the reply by id, removes
 * the callback and calls it with the returned pairs. GetSpeedState uses this to load the stored
 * speed state into Session.
 */
using System;
using System.Collections.Generic;
using Msg;

using SetData;


namespace DataBaseSpace
{
    //远程记录数据类
    public class RemoteStorageData
    {
        public RemoteStorageData()
        {
        }

        int get_uuid;
        Dictionary<int, Action<Dictionary<string, string>>> mapGetCallback = new Dictionary<int, Action<Dictionary<string, string>>>();

        void RemoteGets(Action<Dictionary<string, string>> callback, params string[] keys)
        {
            // Without a callback no request is sent.
            if (null == callback) return;

            ++get_uuid;
            mapGetCallback.Add(get_uuid, callback);

            Msg.CS_KV_Get request = new Msg.CS_KV_Get() { id = get_uuid };
            request.key.AddRange(keys);
            TcpManager.Instance.Send(MsgCode.CS_KV_GET, request);

            // Wraps the counter once it reaches int.MaxValue, so the next increment starts again
            // at 1.
            if (get_uuid >= int.MaxValue) get_uuid = 0;
        }

        public void GetSpeedState()
        {
            RemoteGets((result) =>
            {
                string sz = UnityMore.Get(result, "SpeedState");
                Session.SpeedState = UnityMore.ToInt(sz);
            }, "SpeedState");
        }

        public void OnResult(SC_KV_Get data)
        {
            // Replies with no waiting callback, such as a repeated id, are ignored.
            if (!(mapGetCallback.ContainsKey(data.id)))
                return;

            var func = mapGetCallback[data.id];
            mapGetCallback.Remove(data.id);

            var args = new Dictionary<string, string>();
            foreach (var kv in data.value)
                args.Add(kv.key, kv.value);
            func(args);
        }
    }
}
