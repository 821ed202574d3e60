/*
 * Floating buff or debuff label. On Start it shows the background and text that match its type,
 * with the text from the language table. One frame later it drifts upward.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buff_Tips : MonoBehaviour
{
    /// <summary>
    /// 1 selects the buff background and text and 2 the debuff ones; any other value leaves both
    /// hidden. Set this and BuffString before Start runs.
    /// </summary>
    public int BuffType;
    public string BuffString;
    private Text text__buff;
    private Text text__debuff;
    private Image image__bg_buff;
    private Image image__bg_debuff;

    void Start()
    {
        init();
        play();
    }

    void init()
    {
        // Children are found by exact name, and a missing one makes GetComponent throw on null.
        text__buff = transform.Find("text__buff").GetComponent<Text>();
        text__debuff = transform.Find("text__debuff").GetComponent<Text>();
        image__bg_buff = transform.Find("image__bg_buff").GetComponent<Image>();
        image__bg_debuff = transform.Find("image__bg_debuff").GetComponent<Image>();

        if(BuffType == 1)
        {
            image__bg_buff.gameObject.SetActive(true);
            text__buff.text = ResMan.Instance.LoadCSV_Language(BuffString, false);

        }else if(BuffType == 2)
        {
            image__bg_debuff.gameObject.SetActive(true);
            text__debuff.text = ResMan.Instance.LoadCSV_Language(BuffString, false);
        }
    }

    void play()
    {
        // The start position is read one frame after Start. The target is 50 units higher in local
        // space, reached over 0.8 seconds.
        DelayHelper.NextFrameDo(delegate {
            Vector3 initPos = transform.localPosition;
            Vector3 destPos = new Vector3(initPos.x, initPos.y + 50, initPos.z);

            TweenHelper.MoveTo(gameObject, destPos, 0.8f,true,0);
        });
    }
}
