/*
 * Shows the VIP daily gift panel: the VIP level whose gift is on offer, its gift items and either
 * a receive button, a recharge button or a received marker. Opening compares VipDayGiftLevel with
 * the table's maximum level and with the player's VipLv to pick the level shown and the button
 * state. The receive button sends the claim request; the reply comes to MsgCallBack, which
 * refreshes the parent window's red dot and redraws the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;
using ProtoBuf;

public class UI_Vip_Gift : UI_Behaviour_Language
{
    #region Ui_Variable
    private UI_Common_Item[] UI_Vip_item_ControllerArrary;
    //看VIp等级
    private Image image__Viplevel_num;
    private Image image__Maxrecevied;

    private Button button__receive;
    private Button button__recharge;

    /// <summary>
    /// The parent window, taken from this panel's parent transform; its gift-tab red dot is
    /// refreshed after each claim.
    /// </summary>
    private UI_Vip UiVip;
    private Tool_UIButtonController receive_toolUiButtonController = new Tool_UIButtonController();
    private Tool_UIButtonController recharge_toolUiButtonController = new Tool_UIButtonController();

    #endregion

    #region  Ui_Function
    private void OnClick(GameObject go)
    {
        if (go == button__receive.gameObject)
        {
            // The listener is attached to the GameObject, so this enabled check is what stops a
            // disabled button from sending a claim.
            if (button__receive.enabled)
            {
                Session.Send(MsgCode.CS_VIP_DAY_GIFT, null);
                Session.ShowSmallLoading__WhenSendRequestToSever();
            }
        } else if (go == button__recharge.gameObject)
        {
            if (button__recharge.enabled)
            {
                UIManager.Instance.OpenUi<UI_Recharge>(false);
            }
        }
    }


    #endregion

    #region 重写
    protected override void OnInitWindow()
    {
        UiVip = transform.parent.GetComponent<UI_Vip>();
        image__Viplevel_num = transform.Find("Viplevel/image__Viplevel_num").GetComponent<Image>();
        image__Maxrecevied = transform.Find("image__recevied").GetComponent<Image>();
        button__receive = transform.Find("button__receive").GetComponent<Button>();
        button__recharge = transform.Find("button__recharge").GetComponent<Button>();
        receive_toolUiButtonController.Register(button__receive);
        recharge_toolUiButtonController.Register(button__recharge);
        UGUI_EventListener.Get(button__receive.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__recharge.gameObject).onClick = OnClick;
        // Claim replies come straight to this panel's MsgCallBack.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_VIP_DAY_GIFT, this);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // Re-collected on every open, inactive children included.
        UI_Vip_item_ControllerArrary = transform.Find("Grid_item").GetComponentsInChildren<UI_Common_Item>(true);
        int temMax = SingletonGeneric<ResMan>.Instance.LoadCSV_MaxVipLevel();
        bool temIsMaxVIPlevel = ClientDateBase.Instance()._VipData.VipDayGiftLevel == temMax;
        // At the maximum the index steps back one: with max 10 and VipDayGiftLevel 10 the panel
        // shows level 9; below the maximum it equals VipDayGiftLevel.
        int temCurrentVIPLevelIndex = !temIsMaxVIPlevel ? ClientDateBase.Instance()._VipData.VipDayGiftLevel : ClientDateBase.Instance()._VipData.VipDayGiftLevel - 1;
        VipLevelInfo _TemVipLevelInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_VipLevelInfo(temCurrentVIPLevelIndex);
        //vip 等级
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(string.Concat("Sprites/Number/VipLevel_big/", temCurrentVIPLevelIndex), image__Viplevel_num, null);

        //vip item

        for (int _index = 0; _index < UI_Vip_item_ControllerArrary.Length; _index++)
        {
            // Items are paired by position with VipDailyGift, which needs at least as many entries
            // as there are item slots.
            UI_Vip_item_ControllerArrary[_index].OpenWindow(
                _TemVipLevelInfo.VipDailyGift[_index].Key, _TemVipLevelInfo.VipDailyGift[_index].Value);
        }

        // Branches are checked in order: with VipLv 3 and index 4 the recharge button is offered;
        // at the maximum both buttons hide and the marker shows; otherwise, as with VipLv 3 and
        // index 3, receive is enabled.
        if (temCurrentVIPLevelIndex > ClientDateBase.Instance()._VipData.VipLv)//领取奖励未达到最大值，但是建议充值到下一等级VIP
        {
            receive_toolUiButtonController.SetActivity(false);
            recharge_toolUiButtonController.SetEnable();

            image__Maxrecevied.gameObject.SetActive(false);

        } else if (temIsMaxVIPlevel)
        {
            receive_toolUiButtonController.SetActivity(false);

            recharge_toolUiButtonController.SetActivity(false);
            image__Maxrecevied.gameObject.SetActive(true);
        } else
        {
            recharge_toolUiButtonController.SetActivity(false);
            image__Maxrecevied.gameObject.SetActive(false);
            receive_toolUiButtonController.SetEnable();
        }
    }
    #endregion

    #region 消息处理
    public override void MsgCallBack(Packet pack)
    {
        UiVip.UpdateVipGift__PromoteState();
        // Called with no arguments to redraw from the updated data; OnOpenWindow reads none.
        OnOpenWindow();
    }
    #endregion


    #region 语言处理

    private Image Text__Language_gift;
    private Text Text__Language_recharge;
    private Text Text__Language_recieved;
    private Text Text__Language_haverecieved;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text__Language_gift = transform.Find("Viplevel/Image_VipGift").GetComponent<Image>();
        Text__Language_recharge = button__recharge.transform.Find("text__recharge").GetComponent<Text>();

        Text__Language_recieved = button__receive.transform.Find("text__receive").GetComponent<Text>();
        Text__Language_haverecieved = image__Maxrecevied.transform.Find("text__received").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Text__Language_gift, "121007");
        SetLanguageImage(Text__Language_recharge, "CommonUI1040", needModify: false);
        SetLanguageImage(Text__Language_recieved, "CommonUI1039", needModify: false);
        SetLanguageImage(Text__Language_haverecieved, "CommonUI1036", needModify: false);
    }
    #endregion
}
