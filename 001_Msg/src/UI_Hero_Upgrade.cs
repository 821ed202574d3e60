/*
 * Panel listing upgrade items for the hero shown in UI_Hero. SetUiHero must run before
 * OnInitWindow, because init copies the stored UI_Hero into every child item. Each open refreshes
 * the items by index and then requests the guide system.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄升级界面
/// </summary>
public class UI_Hero_Upgrade : UI_Behaviour_Language
{
    UI_Hero _uihero;
    UI_Hero_Upgrade_Item[] uiHeroUpgradeItemarrary;  //升级选项

    Text text__des;                                 //描述
    Button button__close;                           //关闭细节UI

    public void SetUiHero(UI_Hero _uiHero)
    {
        _uihero = _uiHero;
    }

    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        uiHeroUpgradeItemarrary = transform.Find("Grid_Upgrade").GetComponentsInChildren<UI_Hero_Upgrade_Item>(true);
        // The true argument also collects items that are currently inactive.
        for (int i = 0; i < uiHeroUpgradeItemarrary.Length; i++)
        {
            uiHeroUpgradeItemarrary[i].SetUiHero(_uihero);
        }
        text__des = transform.Find("text__des").GetComponent<Text>();
    }

    void OnClick(GameObject go)
    {
        // Closing is handed back to UI_Hero.
        if (go == button__close.gameObject)
        {
            _uihero.DoTween_SetUpgradeOff();
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // An item's order under Grid_Upgrade is the index it receives, which selects its upgrade
        // material.
        for (int i = 0; i < uiHeroUpgradeItemarrary.Length; i++)
        {
            //一些数据是每打开一次才更新（这里相当于英雄详细编辑界面刷新的时候对应的提供给升级选项信息刷新）
            uiHeroUpgradeItemarrary[i].OpenWindow(i);
        }
        RequestGuideSystem();
    }
    #region 多语言
    Text text__title;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__title, "HeroUI1053");
        SetLanguageImage(text__des, "HeroUpgrade1001");
    }
    #endregion
}
