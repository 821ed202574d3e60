/*
 * Drives one of three red-packet send slots, and the slot is chosen by the GameObject's name.
 * OnInitWindow maps "Red1", "Red2" and "Red3" to order 1 to 3. OnOpenWindow loads that order's
 * C_Army_RedInfo, fills the cost and condition texts and sets the send button and text colours.
 * Order 1 is gated by player level and diamonds, order 2 by VIP level and diamonds, and order 3 by
 * army leadership and army wealth. A click sends the order to the server as a legion red-pack
 * request.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;
using ProtoBuf;
using DataBaseSpace;

public class UI_Army_ArmyRed_ItemController : UI_Behaviour_Language
{
    //按钮发送按钮   
    private Button button__send;
    //文本 条件
    private Text text_condition;
    //文本 价格
    private Text text__coin;
    /// <summary>
    /// Slot number 1 to 3 from the object name; any other name leaves it at 0, which no branch in
    /// OnOpenWindow or UpdateShowLanguage handles.
    /// </summary>
    private int order;

    //国际化 标题
    private Text image__Title;
    //国际化 发放
    private Text image__button_Send;

    //色貂 按钮控制
    Tool_UIButtonController sendToolUiButtonController = new Tool_UIButtonController();
    //色貂 文本状态
    ToolTextColour sendtoolTextColour = new ToolTextColour();
    //色貂 数量方面文本控制
    ToolTextColour coinnumTextClour = new ToolTextColour();

    protected override void OnInitWindow()
    {
        switch (gameObject.name)
        {
            case "Red1":
                order = 1;
                break;
            case "Red2":
                order = 2;
                break;
            case "Red3":
                order = 3;
                break;
            default:
                break;
        }
        button__send = transform.Find("button__send").GetComponent<Button>();
        text_condition = transform.Find("text_condition").GetComponent<Text>();
        text__coin = transform.Find("text__coin_type").GetComponent<Text>();

        UGUI_EventListener.Get(button__send.gameObject).onClick = OnClick;

        //色貂生理控制调用
        sendToolUiButtonController.Register(button__send);
        sendtoolTextColour.Register(text_condition);
        coinnumTextClour.Register(text__coin);

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);

        C_Army_RedInfo data = ResMan.Instance.LoadCSV__ArmyRedInfo(order);
        // Order 3 uses the army-wealth cost text "Army1027", while orders 1 and 2 use "Army1026".
        int diamondIndex = order == 3 ? 1027 : 1026;
        text__coin.text = ResMan.Instance.LoadCSV_Language("Army" + diamondIndex).Replace("%1", data.RedCost.ToString());
        // The condition text key is offset by order: order 1 gives "Army1023", 2 gives "Army1024",
        // 3 gives "Army1025".
        text_condition.text = ResMan.Instance.LoadCSV_Language("Army" + (1022 + order)).Replace("%1", data.Condition.ToString());
        // Stays false for an unmatched order, so the cost text is then coloured as unaffordable.
        bool cost = false;
        if (order == 1)
        {
            cost = ClientDateBase.Instance().CurrencyData.Diamond >= data.RedCost;
            // Enabled only if the level requirement is met and diamonds cover RedCost; for
            // example, level 20 against a condition of 30 disables it whatever the diamond count.
            sendToolUiButtonController.Set__IsEnable(ClientDateBase.Instance().PlayerInfoData.Lv < data.Condition ? false : cost);

            sendtoolTextColour.changedTextColor(ClientDateBase.Instance().PlayerInfoData.Lv < data.Condition);
        }
        else if (order == 2)
        {
            cost = ClientDateBase.Instance().CurrencyData.Diamond >= data.RedCost;
            sendToolUiButtonController.Set__IsEnable(ClientDateBase.Instance()._VipData.VipLv < data.Condition ? false : cost);
            sendtoolTextColour.changedTextColor(ClientDateBase.Instance()._VipData.VipLv < data.Condition);
        }
        else if (order == 3)
        {

            cost = ClientDateBase.Instance().ArmyData.ArmyRich >= data.RedCost;
            // Order 3 ignores data.Condition and requires the player to be the army leader, paying
            // from ArmyRich instead of diamonds.
            sendToolUiButtonController.Set__IsEnable(!ClientDateBase.Instance().ArmyData.isLeader() ? false : cost);
            sendtoolTextColour.changedTextColor(!ClientDateBase.Instance().ArmyData.isLeader());

        }
        // Colours the cost text whenever the relevant currency is short of RedCost.
        coinnumTextClour.changedTextColor(!cost);

    }

    private void OnClick(GameObject go)
    {
        if (go == button__send.gameObject)
        {
            // A button disabled by OnOpenWindow swallows the click.
            if (!button__send.enabled)
            {
                return;
            }
            CS_LegionEvent cs = new CS_LegionEvent();
            // The server tells the three packet types apart only by this order value.
            cs.dataEventId = order;
            Session.Send(MsgCode.CS_LEGION_RED_PACK, cs);
            // The tip is shown straight after sending, without waiting for a reply.
            ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language(LanguageString.Army1011));
        }
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        image__Title = transform.Find("text__title").GetComponent<Text>();
        image__button_Send = transform.Find("button__send/text__send").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Stays empty for an unmatched order, which is then passed to SetLanguageImage for the
        // title.
        string image__titleid = string.Empty;
        switch (order)
        {
            case 1:
                image__titleid = LanguageString.ArmyUI1032;
                break;
            case 2:
                image__titleid = LanguageString.ArmyUI1033;
                break;
            case 3:
                image__titleid = LanguageString.ArmyUI1026;
                break;
            default:
                break;
        }

        SetLanguageImage(image__button_Send, LanguageString.ArmyUI1034);
        SetLanguageImage(image__Title, image__titleid);

    }
}
