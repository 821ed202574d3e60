/*
 * Fills one team slot: an id of -1 hides the slot, and any other id loads the icon name from the
 * hero or monster table, chosen by the second argument.
 */
using UnityEngine;
using UnityEngine.UI;
using  UI_struct;
using DOTNETCSVForUnity;

public class UI_Story_FightNode_HeroIcon : UI_Behaviour
{
    private Image image__hero_icon;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        image__hero_icon = transform.Find("IconMask/image__hero_icon").GetComponent<Image>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        int heroId = (int)objects[0];
        CacheGameObject.SetActive(heroId != -1);
        if (heroId != -1)
        {
            // objects[1] is read only for a real id, so callers can pass just -1 for an empty
            // slot.
            bool isMonster = (bool)objects[1];
            string getHeroIconStr=null;
            if (!isMonster)
            {
                getHeroIconStr = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(heroId).HeroIcon;
            }
            else
            {   
                getHeroIconStr = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(heroId).HeroIcon;
            }
            image__hero_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(getHeroIconStr);
        }
    }
}
