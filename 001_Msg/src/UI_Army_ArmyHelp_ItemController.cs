/*
 * Shows one item that can be requested as army help: its icon, name and the military rank needed
 * to ask for it. OnInitWindow finds the child widgets and routes clicks on both the help button
 * and the icon into OnClick. OnOpenWindow caches the C_Army_HelpInfo passed in and recomputes the
 * button and condition-colour state on every open. It rebuilds the item-specific text and sprite
 * only when the item Id changes. A help click packs the cached price and ids into an
 * ArmyExchangeInfo and dispatches it as a UI event rather than sending it to the server.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;

public class UI_Army_ArmyHelp_ItemController : UI_Behaviour_Language
{
    //图片 道具
    private Image image__item_icon;
    //文本 道具名字
    private Text text__item_name;
    //文本 要求职位
    private Text text_condition;
    //援助按钮
    private Button button__help;

    /// <summary>
    /// Set by OnOpenWindow and read by OnClick and UpdateShowLanguage; it stays null until a valid
    /// C_Army_HelpInfo has been opened.
    /// </summary>
    private C_Army_HelpInfo cache__ArmyHelpInfo;
    /// <summary>
    /// Id of the item whose name, icon and condition text were last built, so reopening with the
    /// same item skips that work.
    /// </summary>
    private int lastItemId;
    //国际化 帮助
    private Text text_buttonhelp;

    //色貂 按钮生理控制
    Tool_UIButtonController tool__buttonController = new Tool_UIButtonController();
    //色貂 文本生理控制
    ToolTextColour toolTextColour = new ToolTextColour();
    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("image__item_icon").GetComponent<Image>();
        // The icon only receives clicks, and so only opens tips, when
        // UI_TipsManager.IsfunctionOpen is true at the moment this runs.
        image__item_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        text_condition = transform.Find("text_condition").GetComponent<Text>();
        button__help = transform.Find("button__help").GetComponent<Button>();

        //色貂生理控制调用
        toolTextColour.Register(text_condition);
        tool__buttonController.Register(button__help);

        UGUI_EventListener.Get(button__help.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(image__item_icon.gameObject).onClick = OnClick;
    }
    private void OnClick(GameObject go)
    {
        if (go == button__help.gameObject)
        {
            // Clicks on a disabled button are ignored here, so the rank and cold-time gate set in
            // OnOpenWindow also blocks the event.
            if (!button__help.enabled)
            {
                return;
            }
            ArmyExchangeInfo exchangeInfo = new ArmyExchangeInfo(1, cache__ArmyHelpInfo.price.Key, cache__ArmyHelpInfo.price.Value, cache__ArmyHelpInfo.Id, CSV_ArmyBase.HelpOnceNum, cache__ArmyHelpInfo.Iteminfo.Id);
            UIEventManager.DispatchEvent(UIDefine.Event_ArmyHelpExchange, exchangeInfo);
        }
        else if (go == image__item_icon.gameObject)
        {
            if (cache__ArmyHelpInfo != null)
            {
                UI_TipsManager.ShowTips(cache__ArmyHelpInfo.Iteminfo);
            }
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);

        C_Army_HelpInfo data;

        data = objects[0] as C_Army_HelpInfo;
        // A missing or wrong-typed argument leaves the previous cache and display untouched.
        if (data == null) return;
        cache__ArmyHelpInfo = data;
        //色貂 按钮文本生理控制调用
        toolTextColour.changedTextColor(ClientDateBase.Instance().ArmyData.M_Militaryrank < cache__ArmyHelpInfo.ArmyOfficeNeed);
        // The button is enabled only when the rank meets the requirement and the help cold time is
        // not running; with rank 5 and need 5, it is enabled unless InHelpColdTime() is true.
        tool__buttonController.Set__IsEnable(ClientDateBase.Instance().ArmyData.M_Militaryrank >= cache__ArmyHelpInfo.ArmyOfficeNeed && !ClientDateBase.Instance().ArmyData.InHelpColdTime());


        // The rank checks above run before this early return, so they refresh even when the same
        // item is shown again.
        if (data.Id == lastItemId)
        {
            return;
        }
        lastItemId = cache__ArmyHelpInfo.Id;

        text__item_name.text = cache__ArmyHelpInfo.Iteminfo.GetItemName(false);
        UI_Behaviour_Helper.GetItemInfo__Sprite(cache__ArmyHelpInfo.Iteminfo, image__item_icon);
        //国际化
        text_condition.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1012).Replace("%1", ResMan.Instance.LoadCSV__ArmyOffcial__Name(cache__ArmyHelpInfo.ArmyOfficeNeed));

    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text_buttonhelp = button__help.transform.Find("text__help").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        //国际化  帮助
        SetLanguageImage(text_buttonhelp, LanguageString.ArmyUI1028);
        if (cache__ArmyHelpInfo == null)
        {
            return;
        }
        // Here the name comes from Iteminfo.Name, while OnOpenWindow uses GetItemName(false).
        text__item_name.text = cache__ArmyHelpInfo.Iteminfo.Name;
        text_condition.text = ResMan.Instance.LoadCSV_Language(DataBaseSpace.LanguageString.Army1012).Replace("%1", ResMan.Instance.LoadCSV__ArmyOffcial__Name(cache__ArmyHelpInfo.ArmyOfficeNeed));
    }
}
