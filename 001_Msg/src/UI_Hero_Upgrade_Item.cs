/*
 * One upgrade-material entry. On first open it resolves its item from the upgrade controller by
 * index and fills the icon, name and description. Every open recounts the owned amount and enables
 * the button only when materials exist and the hero is below the player's level. Clicking the
 * enabled button sends a request to spend one item on the current hero.
 */
using UnityEngine;
using UnityEngine.UI;
using C;
using Msg;

/// <summary>
/// 英雄升级界面内容项
/// </summary>
public class UI_Hero_Upgrade_Item : UI_Behaviour_Language
{
    UI_Hero _uihero;
    Image image__item_icon;    //可升级项的图片
    Text text__item_name;      //可升级项的名字
    //可以指定数量来提升英雄经验的，一般都没有数量限制，但是英雄成长到某个级别
    //就不能在使用这个物品进行经验提升了，会失败。也就是说 当前级别对应的经验值已经越轨了...
    Text text__item_num;      //可升级项拥有的数量
    Text text__item_des;       //道具描述
    Button button__upgrade;    //升级
    Tool_UIButtonController buttonController;   //按钮状态控制
    //本项UI包含的其他数据信息
    //只有进入到scene_Hero初始化需要：--------------

    bool isInit;
    int itemId;
    C_ItemInfo iteminfo;
    public void SetUiHero(UI_Hero _uiHero)
    {
        _uihero = _uiHero;
    }

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__rune_icon").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        text__item_des = transform.Find("text__item_des").GetComponent<Text>();
        button__upgrade = transform.Find("button__upgrade").GetComponent<Button>();

        buttonController = new Tool_UIButtonController();
        buttonController.Register(button__upgrade);

        UGUI_EventListener.Get(button__upgrade.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(image__item_icon.gameObject).onClick = OnClick;
    }

    /// <summary>
    /// Icon clicks reach this handler too, but only the upgrade button sends anything.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (go == button__upgrade.gameObject)
        {
            if (button__upgrade.enabled)
            {
                //发送升级英雄消息
                int protocol = 1298;
                //通知设置英雄经验
                CS_HeroExp sEND_HeroExp = new CS_HeroExp();
                // Sends protocol 1298 with the current hero, this entry's item and a count of one
                // per click.
                sEND_HeroExp.heroId = _uihero.CurrentHero.Id;
                sEND_HeroExp.itemId = itemId;
                sEND_HeroExp.itemNum = 1;
                Session.Send((short)protocol, sEND_HeroExp);
                return;
            }
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        int itemIndex = (int)objects[0];
        Controller_Hero_Upgrade heroUpgradeController = ClientControllerCenter.Instance().ClientControllerHero.GetUpgradeController();
        if (!isInit)
        {
            //获取第idx个升级物品的ID
            itemId = heroUpgradeController.GetItemIdByIndex(itemIndex);
            //通过ID查表获取物品的信息，同理可以查其他数据中的类型（可选和必选）
            iteminfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemId);
            //获取物品的Icon
            UI_Behaviour_Helper.GetItemInfo__Sprite(iteminfo, image__item_icon, (iconName =>
            {
                //刷新物品的属性区UI
                text__item_name.text = iteminfo.Name;
                // Name and description are filled inside the icon callback, so they appear only
                // once that callback runs.
                text__item_des.text = UI_Behaviour_Helper.GetItemFunctionDes(iteminfo);
            }));
            isInit = true;
        }

        //通过索引查材料是否满足
        int itemIndex_have;
        // The out value is the owned count shown in text__item_num.
        bool isAvail = heroUpgradeController.JudgeHaveUpgradeHeroMaterialByIndex(itemIndex, out itemIndex_have);
        //判断英雄等级
        bool isHeroLevelOK = _uihero.CurrentHero.HeroLv < ClientDateBase.Instance().PlayerInfoData.Lv;
        text__item_num.text = itemIndex_have.ToString();
        // Enabled only when both checks pass: a level 29 hero with a level 30 player qualifies,
        // and a level 30 hero does not.
        buttonController.Set__IsEnable(isAvail && isHeroLevelOK);
    }

    #region 多语言
    Text text__unload;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // Relies on OnInitWindow having already found button__upgrade.
        text__unload = button__upgrade.transform.Find("text__unload").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__unload, "CommonUI1049");
        // iteminfo stays null until the first open, so a language switch before then updates only
        // the button label; after it, name and description are rewritten too.
        if (iteminfo != null)
        {
            text__item_name.text = iteminfo.Name;
            text__item_des.text = UI_Behaviour_Helper.GetItemFunctionDes(iteminfo);
        }
    }
    #endregion
}
