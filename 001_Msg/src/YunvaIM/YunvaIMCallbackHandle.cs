/*
 * Declares callback delegates and enums for network state, speech language, output language, log
 * level and speech delivery mode.
 */
namespace YunvaIM
{
    public delegate void Callback<T>(T arg1);
    public delegate void YvCallBack(CmdChannel type, uint cmdid, uint parser, uint context);
    public enum YvNet
    {
        YvNetDisconnect,
        YvNetConnect
    }
    public enum Yvimspeech_language
    {
        /// <summary>
        /// Languages start at 1, so im_speech_ct is 2 and im_speech_en is 3; no member is 0.
        /// </summary>
        im_speech_zn = 1,
        im_speech_ct,
        im_speech_en,
    }
    public enum YvlogLevel
    {
        LOG_LEVEL_OFF,
        LOG_LEVEL_DEBUG,
        LOG_LEVEL_INFO,
        LOG_LEVEL_ERROR
    }
    public enum yvimspeech_outlanguage
    {
        im_speechout_simplified,
        im_speechout_traditional
    }
    public enum yvspeech
    {
        speech_file,
        speech_file_and_url,
        speech_url,
        speech_live
    }
}
