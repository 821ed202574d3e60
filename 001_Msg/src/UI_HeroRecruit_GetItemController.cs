/*
 * Drives one recruitment result tile, which can show a dropped item, hero pieces or a whole hero.
 * Each SetUpdateShow overload runs InitWindow, fills the name text and icon, and calls
 * AnimationStart. That method scales the tile in, spins the pieces icon, and when the spin ends
 * passes the hero data to UpdateStar so the star row appears. Reset hides the stars and scales the
 * tile to zero, which lets the show panels pool and reuse tiles. AnimationStart sets the scale
 * back to one.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_HeroRecruit_GetItemController : UI_Behaviour_Language
{
    Image image__item_icon;
    Text text__item_name;
    Image image_piecelabel;
    Text text__mustgain;

    GameObject star;
    Image[] imageStars;

    RectTransform heroPieces_Rt;
    /// <summary>
    /// Holds UpdateStar; the spin's completion handler invokes it with the hero data captured when
    /// the animation started.
    /// </summary>
    Action<C_HeroInFo> callback;
    protected override void OnInitWindow()
    {
        text__mustgain = transform.Find("text__word").GetComponent<Text>();
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        image_piecelabel = transform.Find("HeroPieces/IconMask/image_piecelabel").GetComponent<Image>();
        image__item_icon = transform.Find("HeroPieces/IconMask/image__item_icon").GetComponent<Image>();
        heroPieces_Rt = transform.Find("HeroPieces").GetComponent<RectTransform>();
        text__mustgain.enabled = false;

        star = transform.Find("Stars").gameObject;
        star.GetOrAddComponent<UIDepth>().order = 1;
        // Passing true includes inactive children, so the star images are found even while the
        // star row is hidden.
        imageStars = star.GetComponentsInChildren<Image>(true);
        callback = UpdateStar;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
    }

    void AnimationStart(C_HeroInFo info)
    {
        // Undoes the zero scale that Reset leaves on a pooled tile.
        CacheTransform.localScale = Vector3.one;
        heroPieces_Rt.localScale = Vector3.zero;
        heroPieces_Rt.localRotation = Quaternion.identity;
        // Scaling takes 0.4s. The rotation starts after 0.1s and lasts 0.5s, so the stars appear
        // about 0.6s after start. FastBeyond360 makes -360 a full turn rather than no movement.
        heroPieces_Rt.DOScale(Vector3.one, 0.4f).SetEase(Ease.Linear);
        heroPieces_Rt.DORotate(new Vector3(0, 0, -360), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetDelay(0.1f).OnComplete(
         () =>
         {
             callback(info);
         });
        ClientSystem.Instance.GetSystem<System_UIEffect>().AddUiEffect_HeroRecuit(gameObject, "UI_effect_004", Vector3.zero);
        AudioManager.Instance.Play__Sound(MusicEnum.HeroRecuit);
    }


    public void SetUpdateShow(Msg.ItemInfo _itemInfo)
    {
        // The show panels call these overloads directly, so InitWindow makes sure the child
        // lookups have run first.
        InitWindow();
        text__mustgain.enabled = false;
        var data = ResMan.Instance.LoadCSV_ItemInfo(_itemInfo.itemDataId);
        text__item_name.text = data.Name + " x" + _itemInfo.itemNum;
        UI_Behaviour_Helper.GetItemInfo__Sprite(data, image__item_icon);
        // The piece label shows only for items of the HeroExp type.
        image_piecelabel.enabled = data.ItemType == (int)ItemType.EItemType_HeroExp;
        C_HeroInFo heroinfo = null;
        // A NextID of -1 leaves heroinfo null, so UpdateStar leaves the star row hidden.
        if (data.NextID != -1)
            heroinfo = ResMan.Instance.LoadCSV_HeroInfo(data.NextID);
        AnimationStart(heroinfo);
    }

    public void SetUpdateShow(int heroid, int number, int itemid, bool tenmustgain)
    {
        InitWindow();
        C_ItemInfo itemInfo = ResMan.Instance.LoadCSV_ItemInfo(itemid);
        var heroInfo = ResMan.Instance.LoadCSV_HeroInfo(heroid);
        // The language template gets the item name in place of %1 and the count in place of %2,
        // after the hero name.
        text__item_name.text =
            heroInfo.Name + ResMan.Instance.LoadCSV_Language("HeroRecruit1004", true, false)
                .Replace("%1", itemInfo.Name).Replace("%2", number.ToString());
        UI_Behaviour_Helper.GetItemInfo__Sprite(itemInfo, image__item_icon);
        text__mustgain.enabled = tenmustgain;
        image_piecelabel.enabled = false;
        AnimationStart(heroInfo);
    }

    public void SetUpdateShow(Msg.HeroInfo _heroInfo, bool tenmustgain)
    {
        InitWindow();
        text__mustgain.enabled = tenmustgain;
        image_piecelabel.enabled = false;
        C_HeroInFo data = ResMan.Instance.LoadCSV_HeroInfo(_heroInfo.heroId);
        text__item_name.text = data.Name;
        // The hero icon loads asynchronously, so the sprite may arrive after the animation has
        // begun.
        ResMan.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(data.Id), image__item_icon);
        AnimationStart(data);
    }

    public void Reset()
    {
        // Unity's object check skips the star row when it is missing or destroyed.
        if (star)
            star.SetActive(false);
        CacheTransform.localScale = Vector3.zero;
    }

    private void UpdateStar(C_HeroInFo _info)
    {
        // When there is no hero data, the star row stays as Reset left it.
        if (_info != null)
        {
            star.SetActive(true);
            UI_Behaviour_Helper.UpdateStarShow(_info.HeroStar, imageStars, _info.HeroColor);
        }
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__mustgain, "RecruitUI1008");
    }
}
