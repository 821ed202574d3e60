/// <summary>
/// Mutable holder for one chat message: the hero id, the sender's name and vip level, the text, a
/// time value and voice data. Each private field is exposed through a plain get/set property with
/// no checks, so values stay at their defaults (0, false, null) until a caller sets them. IsVoice
/// and VoiceLength describe a voice message. IsVoiceRead and IsRead are separate flags that the
/// class never links, so setting one leaves the other unchanged. IsSelf marks whether the message
/// is the player's own.
/// </summary>
public class C_TalkInfo
{
    /// <summary>
    /// ID
    /// </summary>
    int id;
    /// <summary>
    /// 武将ID
    /// </summary>
    int heroId;
    /// <summary>
    /// 玩家名字
    /// </summary>
    string playerName;
    /// <summary>
    /// 聊天内容
    /// </summary>
    string content;
    /// <summary>
    /// VIp等级
    /// </summary>
    int vipLv;
    /// <summary>
    /// 时间
    /// </summary>
    long time;
    /// <summary>
    /// 语音长度
    /// </summary>
    int voiceLength;
    /// <summary>
    /// 是否是自己
    /// </summary>
    bool isSelf;
    /// <summary>
    /// 是否是语言
    /// </summary>
    bool isVoice;
    /// <summary>
    /// 语言是否已经读取
    /// </summary>
    bool isVoiceRead;
    /// <summary>
    /// 是否已经读取
    /// </summary>
    bool isRead;

    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    public int HeroId
    {
        get { return heroId; }
        set { heroId = value; }
    }
    public string PlayerName
    {
        get { return playerName; }
        set { playerName = value; }
    }
    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    public int VipLv
    {
        get { return vipLv; }
        set { vipLv = value; }
    }
    public long Time
    {
        get { return time; }
        set { time = value; }
    }
    public bool IsSelf
    {
        get { return isSelf; }
        set { isSelf = value; }
    }
    public bool IsVoice
    {
        get { return isVoice; }
        set { isVoice = value; }
    }
    public bool IsVoiceRead
    {
        get { return isVoiceRead; }
        set { isVoiceRead = value; }
    }
    public int VoiceLength
    {
        get { return voiceLength; }
        set { voiceLength = value; }
    }
    public bool IsRead
    {
        get { return isRead; }
        set { isRead = value; }
    }

}
