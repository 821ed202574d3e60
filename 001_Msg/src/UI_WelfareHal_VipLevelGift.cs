/*
 * Shows one VIP gift tier inside the welfare hall: the tier's items, a line naming the tier, and a
 * receive button, a recharge button or a received mark. OnOpenWindow picks the tier from
 * WelfareVipGiftData, fills the item slots and a reward list, then sets the buttons from the
 * player's VIP level. Pressing receive sends CS_VIP_GIFT. The parent UI_WelfareHall registers this
 * panel for SC_VIP_GIFT, and MsgCallBack shows the stored rewards, refreshes the parent's prompt
 * dots and rebuilds the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ProtoBuf;
using Msg;

public class UI_WelfareHal_VipLevelGift : UI_Behaviour_Language {

    Button button__receive;
    Button button__recharge;
    Image image__Maxrecevied;
    Text text__recharge;
    /// <summary>
    /// Rewards of the tier last shown; the list is rebuilt on every OnOpenWindow and handed to
    /// UI_GetItems by MsgCallBack.
    /// </summary>
    List<C_ItemInfo> Recieved__itemInfoList = new List<C_ItemInfo>();
    UI_Common_Item[] uiActivityFirstRechargeItemControllerArrary;
    Tool_UIButtonController receive_toolUiButtonController = new Tool_UIButtonController();
    Tool_UIButtonController recharge_toolUiButtonController = new Tool_UIButtonController();
    UI_WelfareHall uiWelfareHall;
    void OnClick(GameObject go)
    {
        if (go == button__receive.gameObject)
        {
            // Only an enabled receive button sends CS_VIP_GIFT, and the small loading indicator
            // follows the send.
            if (button__receive.enabled)
            {
                Session.Send(MsgCode.CS_VIP_GIFT);
                Session.ShowSmallLoading__WhenSendRequestToSever();
            }
            
        }else if (go == button__recharge.gameObject)
        {
            if (button__recharge.enabled)
            {
                UIManager.Instance.OpenUi<UI_Recharge>(false);
            }
            
        }
    }
    #region Language
    Text Image__recharge;
    Text Image__recieved;
    Text Image__gotorecieved;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Image__recharge = button__recharge.transform.Find("text__recharge").GetComponent<Text>();
        Image__recieved = transform.Find("VipGift/image__recevied/text__received").GetComponent<Text>();
        Image__gotorecieved = button__receive.transform.Find("text__receive").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Image__recharge, "CommonUI1040");
        SetLanguageImage(Image__recieved, "CommonUI1036");
        SetLanguageImage(Image__gotorecieved, "CommonUI1039");
    }

    #endregion

    protected override void OnInitWindow()
    {
        button__receive = transform.Find("VipGift/button__receive").GetComponent<Button>();
        button__recharge = transform.Find("VipGift/button__recharge").GetComponent<Button>();
        image__Maxrecevied = transform.Find("VipGift/image__recevied").GetComponent<Image>();
        text__recharge = transform.Find("VipGift/Bg/text__recharge").GetComponent<Text>();
        uiActivityFirstRechargeItemControllerArrary = transform.Find("VipGift/Grid_item").GetComponentsInChildren<UI_Common_Item>(true);
        // The panel must sit directly under the UI_WelfareHall object, because that component is
        // needed to refresh prompt dots after a gift arrives.
        uiWelfareHall = this.transform.parent.GetComponent<UI_WelfareHall>();
        recharge_toolUiButtonController.Register(button__recharge);
        receive_toolUiButtonController.Register(button__receive);
        UGUI_EventListener.Get(button__receive.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__recharge.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        int playerVipLevel = 0;
        bool reachMaxGift = false;
        // The tier shown is VipGiftLevel, except that 0 maps to 1; e.g. VipGiftLevel 0 shows tier
        // 1, and VipGiftLevel 3 shows tier 3.
        if (ClientDateBase.Instance().ActivityData.WelfareVipGiftData.VipGiftLevel == 0)
        {
            playerVipLevel = 1;
        }
        else
        {
            playerVipLevel = ClientDateBase.Instance().ActivityData.WelfareVipGiftData.VipGiftLevel;
        }
        // At or above the CSV's maximum VIP level the tier steps back by one and reachMaxGift is
        // set; e.g. with a maximum of 10 and VipGiftLevel 10, tier 9 is shown.
        if (ClientDateBase.Instance().ActivityData.WelfareVipGiftData.VipGiftLevel >= SingletonGeneric<ResMan>.Instance.LoadCSV_MaxVipLevel()) {
            reachMaxGift = true;
            playerVipLevel--;
        }
        VipLevelInfo vipLevelInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_VipLevelInfo( playerVipLevel);

        // Every item slot reads VipGiftList at its own index, so the tier's list needs at least as
        // many entries as there are slots. Key is the item lookup and Value is the count.
        for (int i = 0; i < uiActivityFirstRechargeItemControllerArrary.Length; i++)
        {
            uiActivityFirstRechargeItemControllerArrary[i].OpenWindow(vipLevelInfo.VipGiftList[i].Key, vipLevelInfo.VipGiftList[i].Value);
        }
        // The list is cleared before refilling, so reopening does not append a second set of
        // rewards.
        Recieved__itemInfoList.Clear();
        for (int i = 0; i < vipLevelInfo.VipGiftList.Count; i++)
        {
            C_ItemInfo item = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(vipLevelInfo.VipGiftList[i].Key);
            // The count from the gift list replaces the count on the loaded item info.
            item.Count = vipLevelInfo.VipGiftList[i].Value;
            Recieved__itemInfoList.Add(item);
        }
       // The %1 placeholder in text WelfareUI1010 becomes the tier number.
       text__recharge.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1010").Replace("%1", playerVipLevel.ToString());
        
        //Controller Button
        if (ClientDateBase.Instance()._VipData.VipLv < playerVipLevel)
        {
            // If the player's VIP level is below the tier, receive is hidden and recharge is
            // enabled; e.g. VIP 2 against tier 3. This test runs first, so reachMaxGift only
            // matters once the VIP level reaches the tier.
            receive_toolUiButtonController.SetActivity(false);
            recharge_toolUiButtonController.SetEnable();
            image__Maxrecevied.gameObject.SetActive(false);
        }
        else if(reachMaxGift)
        {
            // When the maximum tier is reached and the VIP level is high enough, both buttons are
            // off and the received mark is shown.
            receive_toolUiButtonController.SetActivity(false);
            recharge_toolUiButtonController.SetActivity(false);
            image__Maxrecevied.gameObject.SetActive(true);
        }
        else
        {
            // Otherwise the tier is claimable: only the receive button is enabled and the mark is
            // hidden.
            recharge_toolUiButtonController.SetActivity(false);
            image__Maxrecevied.gameObject.SetActive(false);
            receive_toolUiButtonController.SetEnable();
        }
    }

    /// <summary>
    /// Order matters here. The rewards built at the last open go to UI_GetItems, then the parent's
    /// prompt dots refresh, and only then does OnOpenWindow clear and rebuild the list and buttons
    /// from current data.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
            UIManager.Instance.OpenUi<UI_GetItems>(Recieved__itemInfoList);
            uiWelfareHall.RefreshPromoteState();
            OnOpenWindow();
    }
}
