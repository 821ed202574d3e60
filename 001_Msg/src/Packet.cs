using System.IO;
using ProtoBuf;

/// <summary>
/// One message: its code (MsgCode) and its protobuf body. Negative codes -1, -3 and -9 carry no
/// body; TcpManager makes them for a lost connection, a failed connect and a made one.
/// </summary>
public class Packet
{
    short code;
    byte[] body;

    public Packet(int code, byte[] body = null)
    {
        this.code = (short)code;
        this.body = body ?? new byte[0];
    }

    public short Code { get { return code; } }

    public byte[] Body { get { return body; } }

    public T ReadProtobuf<T>()
    {
        using (MemoryStream ms = new MemoryStream(body))
        {
            return Serializer.Deserialize<T>(ms);
        }
    }

    public void WriteProtobuf(IExtensible message)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.NonGeneric.Serialize(ms, message);
            body = ms.ToArray();
        }
    }

    /// <summary>
    /// Appends one raw byte to the body.
    /// </summary>
    public void WriteInt8(byte value)
    {
        byte[] longer = new byte[body.Length + 1];
        body.CopyTo(longer, 0);
        longer[body.Length] = value;
        body = longer;
    }

    /// <summary>
    /// The error number of an SC_ERROR packet, field 1 of its body.
    /// </summary>
    public int ErrorCode { get { return ReadProtobuf<ErrorBody>().code; } }

    [ProtoContract]
    class ErrorBody
    {
        [ProtoMember(1)]
        public int code;
    }
}
