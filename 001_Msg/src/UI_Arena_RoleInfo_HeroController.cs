/*
 * Shows one hero slot as an icon plus a row of star images, or as an empty placeholder. Each open
 * first resets to the empty look, so a reused slot never keeps the previous hero, and passing null
 * leaves it empty. Otherwise objects[0] is a bool robot flag that decides whether objects[1] is
 * read as C_MonsterInfo or as C_HeroInFo, which supply the icon path, star count and color.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Arena_RoleInfo_HeroController : UI_Behaviour
{
    public Image[] image__StarArrary;
    Image image__hero_icon;
    Image image__hero_none;

    protected override void OnInitWindow()
    {
        image__StarArrary = transform.Find("Stars").GetComponentsInChildren<Image>(true);
        image__hero_icon = transform.Find("IconMask/image__hero_icon").GetComponent<Image>();
        // The placeholder is optional; without it, this class never changes the icon's enabled
        // state.
        if(transform.Find("IconMask/image__hero_none") != null && transform.Find("IconMask/image__hero_none").GetComponent<Image>()!=null)
        {
            image__hero_none = transform.Find("IconMask/image__hero_none").GetComponent<Image>();
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        if(image__hero_none != null)
        {
            image__hero_none.enabled = true;
            image__hero_icon.enabled = false;
        }
        for (int i = 0; i < image__StarArrary.Length; i++)
        {
            image__StarArrary[i].enabled = false;
        }
        if (objects == null)
        {
            return;
        }
        if (image__hero_none != null)
        {
            image__hero_none.enabled = false;
            image__hero_icon.enabled = true;
        }
        if ((bool)objects[0])
        {
            //如果是robot类型
            C_MonsterInfo heroInFo = (C_MonsterInfo)objects[1];
            SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetMonsterIconPath(heroInFo.Id), image__hero_icon);
            UI_Behaviour_Helper.UpdateStarShow(heroInFo.MonsterStar, image__StarArrary, heroInFo.MonsterColor);
        }
        else
        {
            //非机器人
            C_HeroInFo heroInFo = (C_HeroInFo)objects[1];
            SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(heroInFo.Id), image__hero_icon);
            UI_Behaviour_Helper.UpdateStarShow(heroInFo.HeroStar, image__StarArrary, heroInFo.HeroColor);
        }

    }
}
