/*
 * Holds one message code and the Packet handler to call for it, both set once in the constructor.
 */
using System;

public class MsgRegistInfo
{
    Int16 msgCode;
    Action<Packet> callback;
    public MsgRegistInfo(Int16 msgCode, Action<Packet> callback)
    {
        this.msgCode = msgCode;
        this.callback = callback;
    }

    public Int16 MsgCode { get { return msgCode; } }
    public Action<Packet> Callback { get { return callback; } }

}
