/*
 * Shows one weekly hero slot: the hero id from the open arguments loads its data, then its star
 * row and icon.
 */
using UnityEngine.UI;
public class UI_HeroRecruit_AwardIcon : UI_Behaviour
{

    private Image image__hero_icon;
    private Image[] image_heroStars;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        image__hero_icon = transform.Find("image__hero_icon").GetComponent<Image>();
        image_heroStars = transform.Find("Stars").GetComponentsInChildren<Image>(true);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The first argument must be a boxed int hero id; UI_HeroRecruit passes it.
        int heroId = (int)objects[0];
        C_HeroInFo heroInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(heroId);

        UI_Behaviour_Helper.UpdateStarShow(heroInfo.HeroStar, image_heroStars, heroInfo.HeroColor);
        image__hero_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(heroInfo.HeroIcon);
    }

}
