/*
 * Pops up a coin-gain notice. OpenWindow takes a coin id and an amount, plays a sound and shows
 * the coin's localized name. It draws the amount one digit per image from per-digit sprites,
 * slides the panel with a kept-alive tween and hides itself after one second. Disabling rewinds
 * that tween, so each showing starts from the same place.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UI_GetCoin : UI_Behaviour_Language
{
    private Text text__coin_word;
    private Image image__coin_num;
    private Image image__coin_num1;
    private Image image__coin_num2;
    private Image image__coin_num3;
    private Image image__coin_num4;
    private Image image__coin_num5;
    private Image image__coin_num6;
    private Image image__coin_num7;

    /// <summary>
    /// One image per digit position, filled in the order the amount's characters are written.
    /// </summary>
    private Image[] NumerImages;
    private Sprite tempSprite;
    private string tempString;
    Tween tween;

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // Puts the panel back where the slide began, so the next open moves up from the same
        // start.
        tween.Rewind();
    }

    protected override void OnInitWindow()
    {
        image__coin_num = transform.Find("Bg/image__coin_num").GetComponent<Image>();
        image__coin_num1 = transform.Find("Bg/image__coin_num (1)").GetComponent<Image>();
        image__coin_num2 = transform.Find("Bg/image__coin_num (2)").GetComponent<Image>();
        image__coin_num3 = transform.Find("Bg/image__coin_num (3)").GetComponent<Image>();
        image__coin_num4 = transform.Find("Bg/image__coin_num (4)").GetComponent<Image>();
        image__coin_num5 = transform.Find("Bg/image__coin_num (5)").GetComponent<Image>();
        image__coin_num6 = transform.Find("Bg/image__coin_num (6)").GetComponent<Image>();
        image__coin_num7 = transform.Find("Bg/image__coin_num (7)").GetComponent<Image>();
        NumerImages = new Image[] { image__coin_num, image__coin_num1, image__coin_num2, image__coin_num3, image__coin_num4, image__coin_num5, image__coin_num6, image__coin_num7 };
        text__coin_word = transform.Find("Bg/text__coin_word").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        int coinid = (int)objects[0];
        int num = (int)objects[1];
        AudioManager.Instance.Play__Sound(MusicEnum.GetCurreny);

        // SetAutoKill(false) keeps the tween object alive after it finishes, so UI_OnDisable can
        // still rewind it. A new tween is created on every open.
        tween = gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 200), 1).SetAutoKill(false);


        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        CoinCVO mConfig = ResMan.Instance.LoadCSV_coinInFo(coinid);

        text__coin_word.text = ResMan.Instance.LoadCSV_Language(mConfig.ItemName, false, false);

        // All slots are hidden first so that digits from a longer earlier amount don't stay
        // visible. For example, showing 1500 after 120000 leaves slots 4 and 5 off.
        for (int i = 0; i < NumerImages.Length; i++)
        {
            NumerImages[i].enabled = false;
        }
        string str = num.ToString();
        for (int i = 0; i < str.Length; i++)
        {
            // Each character picks a sprite by path. For example, 305 loads "Number/CoinNum/3",
            // "Number/CoinNum/0" and "Number/CoinNum/5" into slots 0 to 2.
            NumerImages[i].sprite = ResMan.Instance.LoadSprite(("Number/CoinNum/" + str[i]));
            NumerImages[i].enabled = true;
        }
        DelayHelper.DelayDo(1f, () =>
        {
            // Unity's null check covers the object being destroyed during the one-second delay.
            if (gameObject == null)
            {
                return;
            }
            gameObject.SetActive(false);
        });
    }
}
