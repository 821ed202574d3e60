/*
 * Implements a press-and-hold talk button for the chat screen, driving a sibling overlay named
 * Voice that is found through the parent. Pressing mutes background music, starts voice capture on
 * the channel selected in UI_Talking, shows the overlay and plays three looping pulse tweens.
 * Releasing pauses and rewinds the tweens, hides the overlay, restores music from the settings and
 * stops the capture. While the pointer is held, leaving and re-entering the button switches the
 * overlay between two localized prompts, and isPress is the flag that limits these enter and exit
 * changes to an active press.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UI_Talking__VoiceButtonController : UI_Behaviour
    , IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    private GameObject gameObject__voice;
    private Image image__voice_on;
    private Image image__voicelight;
    private Image image__voice_off;
    private Image image__wordframe;
    private Image image__light;
    private Text text__voicedes;
    private bool isPress;

    private Tween tween__image__voicelight;
    private Tween tween__image__light;
    private Tween tween__Scale__image__light;

    protected override void OnInitWindow()
    {
        gameObject__voice = transform.parent.transform.Find("Voice").gameObject;
        image__voice_off = gameObject__voice.transform.Find("image__voice_off").GetComponent<Image>();
        image__voice_on = gameObject__voice.transform.Find("image__voice_on").GetComponent<Image>();
        image__voicelight = gameObject__voice.transform.Find("image__voicelight").GetComponent<Image>();
        image__wordframe = gameObject__voice.transform.Find("image__wordframe").GetComponent<Image>();
        text__voicedes = gameObject__voice.transform.Find("text__voicedes").GetComponent<Text>();


        image__light = gameObject__voice.transform.Find("image__light").GetComponent<Image>();
        // Fading to zero over 0.5 seconds with infinite yoyo loops makes the light pulse out and
        // back once per second; each tween is paused and kept alive so it can be replayed on every
        // press.
        tween__image__light = image__light.DOFade(0f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false).Pause();
        tween__image__voicelight = image__voicelight.GetComponent<RectTransform>().DOScale(new Vector3(1.05f, 1.05f, 1f), 0.5f)
            .SetLoops(-1, LoopType.Yoyo).SetAutoKill(false).Pause();
        tween__Scale__image__light = image__light.GetComponent<RectTransform>().DOScale(new Vector3(1.05f, 1.05f, 1f), 0.5f)
            .SetLoops(-1, LoopType.Yoyo).SetAutoKill(false).Pause();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        AudioManager.Instance.GameSetting__BgMusic(false);
        // World, team and army talk pass -1 as the target id; only personal chat passes the
        // selected player id.
        switch (UI_Talking.Uitalkenum)
        {
            case UiTalkenum.world:
                ChatRoom.StartTalk(ChatRoomChannel.WORLD, -1);
                break;

            case UiTalkenum.team:

                ChatRoom.StartTalk(ChatRoomChannel.TEAM, -1);
                break;

            case UiTalkenum.army:
                ChatRoom.StartTalk(ChatRoomChannel.ARMY, -1);
                break;

            case UiTalkenum.Personal:
                // With no chosen player, a tip is shown and the method returns before any press
                // state or animation is set up.
                if (UI_Talking.playerid == -1)
                {
                    ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language("Talking1008"));
                    return;
                }
                ChatRoom.StartTalk(ChatRoomChannel.Personal, UI_Talking.playerid);
                break;

            // None starts no capture but still continues on to show the pressing visuals; any
            // unlisted value returns without changes.
            case UiTalkenum.None:
                break;

            default:
                return;
        }
        isPress = true;
        tween__image__light.PlayForward();
        tween__image__voicelight.PlayForward();
        tween__Scale__image__light.PlayForward();
        gameObject__voice.SetActive(true);
        image__voicelight.gameObject.SetActive(true);
        image__voice_on.gameObject.SetActive(true);
        image__voice_off.gameObject.SetActive(false);
        image__wordframe.gameObject.SetActive(false);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Pausing and then rewinding each loop returns the light's alpha and both scales to their
        // starting values, so the next press begins from rest.
        tween__image__light.Pause();
        tween__image__voicelight.Pause();
        tween__Scale__image__light.Pause();
        tween__image__light.Rewind(true);
        tween__image__voicelight.Rewind(true);
        tween__Scale__image__light.Rewind(true);
        isPress = false;
        gameObject__voice.SetActive(false);
        AudioManager.Instance.GameSetting__BgMusic(DataBaseSpace.GameSetting.IsPlay__MusicBg);
        ChatRoom.StopTalk();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Coming back over the button while it is still pressed restores the recording look and
        // the Talking1002 prompt.
        if (isPress)
        {
            image__voice_on.gameObject.SetActive(true);
            image__voice_off.gameObject.SetActive(false);
            image__wordframe.gameObject.SetActive(false);
            text__voicedes.text = ResMan.Instance.LoadCSV_Language("Talking1002");
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Dragging off the button mid-press shows the off icon, the word frame and the Talking1003
        // prompt instead.
        if (isPress)
        {
            image__voice_on.gameObject.SetActive(false);
            image__voice_off.gameObject.SetActive(true);
            image__wordframe.gameObject.SetActive(true);
            text__voicedes.text = ResMan.Instance.LoadCSV_Language("Talking1003");
        }
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // InitWindow is called on every enable before the prompt is reset to its Talking1002
        // default.
        InitWindow();
        text__voicedes.text = ResMan.Instance.LoadCSV_Language("Talking1002");
    }
}
