/*
 * Shows one voice message in the chat list and plays it on tap. OnOpenWindow caches the C_TalkInfo
 * passed as the first argument and shows its length, stored in milliseconds, as seconds. A tap
 * marks the message read, mutes background music, starts playback and alternates two wave images
 * every half second. After the message length it restores the music setting and the resting
 * images, and disabling the item resets the images as well.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Talking_ItemController_VoiceController : UI_Behaviour
{
    private Image image__voicewave;

    private Text text__voice_times;

    private Image image__voice_prompt;
    private Image image__voicewave_on;
    private Button m__Button;
    private bool refresh = false;

    private int voiceTime;
    private C_TalkInfo cache__CTalkInfo;

    protected override void OnInitWindow()
    {
        image__voice_prompt = transform.Find("image__voice_prompt").GetComponent<Image>();
        image__voicewave = transform.Find("image__voicewave").GetComponent<Image>();
        image__voicewave_on = transform.Find("image__voicewave_on").GetComponent<Image>();
        text__voice_times = transform.Find("text__voice_times").GetComponent<Text>();
        m__Button = GetComponent<Button>();
        UGUI_EventListener.Get(m__Button.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == m__Button.gameObject)
        {
            InvokeRepeating("RefreshImage", 0, 0.5f);
            cache__CTalkInfo.IsVoiceRead = true;
            image__voice_prompt.enabled = false;
            AudioManager.Instance.GameSetting__BgMusic(false);
            ChatRoom.PlayAudio(cache__CTalkInfo.Content);
            // The length is converted from milliseconds, so a 3500 ms clip resets the animation
            // and background music after 3.5 seconds.
            DelayHelper.DelayDo(voiceTime / 1000.0f, delegate
            {
                ResetImage();
                AudioManager.Instance.GameSetting__BgMusic(DataBaseSpace.GameSetting.IsPlay__MusicBg);
            });
        }
    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        ResetImage();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        var cache__CTalkInfo = (C_TalkInfo)objects[0];
        this.cache__CTalkInfo = cache__CTalkInfo;
        voiceTime = cache__CTalkInfo.VoiceLength;
        // For example a VoiceLength of 3500 is displayed as 3.5 followed by the seconds suffix.
        text__voice_times.text = cache__CTalkInfo.VoiceLength / 1000.0f + "秒";
        image__voice_prompt.enabled = !cache__CTalkInfo.IsVoiceRead;
    }

    void ResetImage()
    {
        OnInitWindow();
        CancelInvoke("RefreshImage");
        refresh = false;
        image__voicewave.gameObject.SetActive(true);
        image__voicewave_on.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each call flips which of the two wave images is visible; ResetImage sets refresh to false
    /// with the plain wave shown, so the flashing restarts from the same state each time.
    /// </summary>
    void RefreshImage()
    {
        refresh = !refresh;
        image__voicewave.gameObject.SetActive(refresh);
        image__voicewave_on.gameObject.SetActive(!refresh);
    }
}
