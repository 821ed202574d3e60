/*
 * Shows the item-received pop-up for a diamond reward: the amount as text, an icon looked up by
 * that amount, a sound and an effect, and on close runs the callback handed in by the opener.
 */
using Msg;
using System;
using ProtoBuf;
using MilitaryAttache;
using UnityEngine;
using UnityEngine.UI;

public class UI_Vip_GetItems : UI_Behaviour_Language
{
    #region Ui_Variable
    private Image image__item_icon;
    private Text text__diamond_num;
    private Button button__close;
    private Image image__get_words;
    #endregion

    /// <summary>
    /// Held from OnOpenWindow until the pop-up is closed, then invoked once.
    /// </summary>
    private Action callback;

    #region 重写
    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("image__item_icon").GetComponent<Image>();
        text__diamond_num = transform.Find("text__diamond_num").GetComponent<Text>();
        button__close = transform.Find("Panel").GetComponent<Button>();
        image__get_words = transform.Find("image__get_words").GetComponent<Image>();
        //最顶层的
        transform.Find("IconFrame").GetOrAddComponent<UIDepth>().order = 3;
        image__get_words.GetOrAddComponent<UIDepth>().order = 3;
        text__diamond_num.GetOrAddComponent<UIDepth>().order = 3;
        image__item_icon.GetOrAddComponent<UIDepth>().order = 3;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Needs two arguments: objects[0] a boxed int amount and objects[1] an Action, which may
        // be null and is then skipped on close.
        int diamon_num = (int)objects[0];
        callback = (Action)objects[1];
        AudioManager.Instance.Play__Sound(MusicEnum.GetItem);
        text__diamond_num.text =
                 SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1013", false, false).Replace("%1", diamon_num.ToString());
        image__get_words = transform.Find("image__get_words").GetComponent<Image>();
        Sprite temSprite = null;
        // With no sprite for this amount in UI_Vip.DiamondDictionary, the icon keeps whatever
        // sprite it showed before.
        if (UI_Vip.DiamondDictionary.TryGetValue(diamon_num, out temSprite))
        {
            image__item_icon.overrideSprite = temSprite;
        } //刷新图像

        //特效
        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiMainEffect_GetItem(image__get_words.gameObject, new Vector2(0, -125));
    }
    #endregion

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            // Hides the pop-up and clears the effect before the callback, so the opener's next
            // step runs with the pop-up already gone.
            CacheGameObject.SetActive(false);
            ClientSystem.Instance.GetSystem<System_UIEffect>().ClearUIMainGetItemEffect();
            if (callback != null)
            {
                callback();
                // Cleared after the call so a repeated click cannot run it twice.
                callback = null;
            }
        }
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__get_words, "117001");
    }
}
