/*
 * Drives the VIP pop-up window: a header with the player's VIP level, a progress bar toward the
 * next level and a recharge button, plus three toggles that switch between the daily gift, the VIP
 * shop and the privileges sub-panels, with a coin-get strip beside them. Opening the window
 * requests the VIP shop list, redraws the header, forces the gift tab on, refreshes the coin-get
 * strip and, once the open tween ends, may jump straight into a coin-get panel. The static sprite
 * table filled through updateDictionnary is read by the item-received pop-up and emptied when this
 * window unregisters.
 */
using Msg;
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;

public class UI_Vip : UI_Behaviour_Language, IGuideIsUiReady
{
    /// <summary>
    /// Shared by all instances and read by UI_Vip_GetItems, which looks up an icon by the diamond
    /// amount it shows; entries live until OnUnRegistWindow clears the table.
    /// </summary>
    public static Dictionary<int, Sprite> DiamondDictionary = new Dictionary<int, Sprite>();
    #region Ui_Variable
    private Button button__recharge;
    private Slider slider__recharge;
    private Image image__Viplevel_num;
    private Text text__rechargetips;

    private Toggle toggle__gift;
    private Toggle toggle__buy;
    private Toggle toggle__privilege;

    private Button button__return;
    #endregion

    private UI_Vip_Gift _VipGift;
    private UI_Vip_Shop _vipShop;
    private UI_Vip_Rights _Vip_Rights;

    private UI_Vip_CoinGet _uiVipCoinGet;

    private Image image__promptpoint;

    /// <summary>
    /// Panel asked for in the open arguments; None keeps the default view.
    /// </summary>
    private VIPPanel_Enum vipPanelEnum = VIPPanel_Enum.None;
    #region  Ui_Function

    /// <summary>
    /// Lets the guide system, which finds this window under its class name, treat it as ready only
    /// while its GameObject is active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }
    /// <summary>
    /// Inserts or overwrites, so a second call with the same key replaces the earlier sprite
    /// instead of throwing as Add alone would.
    /// </summary>
    public static void updateDictionnary(int num, Sprite sprite)
    {
        if (DiamondDictionary.ContainsKey(num))
        {
            DiamondDictionary[num] = sprite;
        } else
        {
            DiamondDictionary.Add(num, sprite);
        }
    }
    #endregion
    /// <summary>
    /// 金易
    /// </summary>
    public UI_Vip_CoinGet UiVipCoinGet
    {
        get
        {
            return _uiVipCoinGet;
        }

        private set
        {
            _uiVipCoinGet = value;
        }
    }

    #region 重写
    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registered under the class name so the guide system can query readiness; UI_OnDestroy
        // removes the same key.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Vip).Name, this);
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Vip).Name);
    }
    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }

    protected override void OnInitWindow()
    {
        this.isAutoEnable = false;
        button__recharge = transform.Find("Recharge_jump/button__recharge").GetComponent<Button>();
        slider__recharge = transform.Find("Recharge_jump/slider__recharge").GetComponent<Slider>();
        image__Viplevel_num = transform.Find("Recharge_jump/image__Viplevel_num").GetComponent<Image>();
        text__rechargetips = transform.Find("Recharge_jump/text__rechargetips").GetComponent<Text>();

        toggle__gift = transform.Find("Activity_Vip/toggle_group/toggle__gift").GetComponent<Toggle>();
        toggle__buy = transform.Find("Activity_Vip/toggle_group/toggle__buy").GetComponent<Toggle>();
        toggle__privilege = transform.Find("Activity_Vip/toggle_group/toggle__privilege").GetComponent<Toggle>();
        button__return = transform.Find("button__close").GetComponent<Button>();
        image__promptpoint = transform.Find("Activity_Vip/toggle_group/toggle__gift/image__promptpoint").GetComponent<Image>();
        UiVipCoinGet = transform.Find("CoinGet").GetComponent<UI_Vip_CoinGet>();
        _vipShop = transform.Find("VipRestrictions").GetComponent<UI_Vip_Shop>();
        _VipGift = transform.Find("VipGift").GetComponent<UI_Vip_Gift>();
        _Vip_Rights = transform.Find("VipRights").gameObject.GetComponent<UI_Vip_Rights>();

        UGUI_EventListener.Get(button__recharge.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        toggle__buy.onValueChanged.AddListener(OnBuyToggleValueChange);
        toggle__gift.onValueChanged.AddListener(OnGifyToggleValueChange);
        toggle__privilege.onValueChanged.AddListener(OnprivilegeToggleValueChange);
        // The diamond-info reply is routed to the coin-get child, not to this window, so the
        // child's MsgCallBack is what opens the diamond panel.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_VIP_DIAMOND_INFO, _uiVipCoinGet);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Each toggle uses the same key for its on and off image.
        giftToggleController.SetLanguageToggleImage__UpdateShow("VIipUI1001", "VIipUI1001", needTransferN: false);
        buyToggleController.SetLanguageToggleImage__UpdateShow("VIipUI1002", "VIipUI1002", needTransferN: false);
        privilegeToggleController.SetLanguageToggleImage__UpdateShow("VIipUI1003", "VIipUI1003", needTransferN: false);

        SetLanguageImage(text__Language_TopRecharge, "CommonUI1040", needModify: false);

        // Fills %1 with the VipCost of the current level info and %2 with the next level; with
        // VipLv 3 and VipCost 1000 the template gets 1000 and 4.
        text__rechargetips.text =
          SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1002", false, false).Replace("%1", ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost.ToString()).Replace("%2", (ClientDateBase.Instance()._VipData.VipLv + 1).ToString());

    }



    protected override void OnOpenWindow(params object[] objects)
    {
        CS_ShopItems request = new CS_ShopItems();
        request.shopId = Client_Define.ShopID_Vip;
        // Asks the server for the item list of the VIP shop, the shop id under which the shop
        // child is registered in OnRegistWindow.
        Session.Send(MsgCode.CS_SHOP_LIST, request);

        UpdateVipData();
        // Reset hides any diamond panel left open before UpdateCoinGet reopens the coin-get strip,
        // whose OnOpenWindow sets its loading flag back on; the panel jump runs later, after the
        // tween, so the loading suppression done by ActivityPanel is not undone.
        Reset();
        UpdateCoinGet();
        UpdateVipGift__PromoteState();

        // Deferred until the open tween finishes, so the target panel and the guide start on a
        // fully shown window.
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, () =>
        {
            TryOpenTargetPanel(objects);
            RequestGuideSystem();
        });
    }

    protected override void OnRegistWindow()
    {
        base.OnRegistWindow();
        // Registering the shop child with System_Shop under the VIP shop id is how
        // OnBuyToggleValueChange refreshes it; OnUnRegistWindow undoes both this and the event
        // listener.
        ClientSystem.Instance.GetSystem<System_Shop>().RegisterShop(Client_Define.ShopID_Vip, _vipShop);
        UIEventManager.AddListener(UIDefine.Event_UiSliverGet_RefreshAfterQuit, UpdateCoinGet);
    }

    protected override void OnUnRegistWindow()
    {
        base.OnUnRegistWindow();
        UIEventManager.RemoveListener(UIDefine.Event_UiSliverGet_RefreshAfterQuit, UpdateCoinGet);
        ClientSystem.Instance.GetSystem<System_Shop>().RemoveShop(Client_Define.ShopID_Vip, _vipShop);
        // Sprites added through updateDictionnary therefore last only while this window is
        // registered.
        DiamondDictionary.Clear();
    }


    #endregion

    /// <summary>
    /// 快速打开金钻界面
    /// </summary>
    /// <param name="objects"></param>
    private void TryOpenTargetPanel(object[] objects)
    {
        if (objects != null && objects.Length > 0)
        {
            // objects[0] is unboxed as an int and cast to VIPPanel_Enum; further arguments are
            // ignored, and an empty or null array leaves the default view.
            vipPanelEnum = (VIPPanel_Enum)((int)objects[0]);
            if (vipPanelEnum != VIPPanel_Enum.None)
            {
                //由于一开始拥有默认界面，但库存里存储的金达请求界面变了，防止toggle冲突
                UiVipCoinGet.ActivityPanel(vipPanelEnum);
            }
        }

    }
    private void Reset()
    {
        // The tab handlers check canPlaySound, so forcing the gift tab on here makes no click
        // sound; it is set back to true at the end so user clicks are heard.
        canPlaySound = false;
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__gift, true);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__buy, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__privilege, false);

        _uiVipCoinGet.Close();
        canPlaySound = true;
    }
    private void UpdateVipData()
    {
        //vip等级
        image__Viplevel_num.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite(string.Concat("Number/VipLevel_big/", ClientDateBase.Instance()._VipData.VipLv));

        // A VipCost of -1 is treated as having no next level: the bar is shown full and the tip
        // text is disabled.
        if(ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost != -1)
        {

            text__rechargetips.text =
                SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1002", false, false).Replace("%1", ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost.ToString()).Replace("%2", (ClientDateBase.Instance()._VipData.VipLv + 1).ToString());
            // Cast to float before dividing so the bar gets a fraction: VipExp 300 over VipCost
            // 1000 gives 0.3.
            slider__recharge.value = (float)ClientDateBase.Instance()._VipData.VipExp / ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost;
        }
        else
        {
            slider__recharge.value = 1;
            text__rechargetips.enabled = false;
        }
    }
    /// <summary>
    /// The parameter only lets this method serve as the UI event listener; its value is ignored.
    /// </summary>
    private void UpdateCoinGet(object _obj =null)
    {
        UiVipCoinGet.OpenWindow();
    }
    public void UpdateVipGift__PromoteState()
    {

        // Red dot on the gift tab follows JudgeVipGiftCanPromote; UI_Vip_Gift calls this again
        // after each claim reply.
        image__promptpoint.gameObject.SetActive(ClientDateBase.Instance()._VipData.JudgeVipGiftCanPromote());
    }

    #region ToggleOnValueChange 切换表
    /// <summary>
    /// Each tab handler shows its sub-panel when its toggle turns on, plays the click sound only
    /// when canPlaySound allows, then refreshes that panel; turning off just hides it.
    /// </summary>
    private void OnGifyToggleValueChange(bool arg0)
    {
        if (arg0)
        {
            _VipGift.CacheGameObject.SetActive(true);
            if (canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }
            _VipGift.OpenWindow();
        } else
        {
            _VipGift.CacheGameObject.SetActive(false);

        }
    }
    private void OnBuyToggleValueChange(bool arg0)
    {
        if (arg0)
        {
            _vipShop.CacheGameObject.SetActive(true);
            if (canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }
            // The shop is refreshed through System_Shop, which holds it under the VIP shop id,
            // rather than by opening the panel directly.
            ClientSystem.Instance.GetSystem<System_Shop>().UpdateShowShop(Client_Define.ShopID_Vip);
        } else
        {
            _vipShop.CacheGameObject.SetActive(false);

        }
    }
    private void OnprivilegeToggleValueChange(bool arg0)
    {
        if (arg0)
        {
            _Vip_Rights.CacheGameObject.SetActive(true);
            if (canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }
            _Vip_Rights.OpenWindow();
        } else
        {
            _Vip_Rights.CacheGameObject.SetActive(false);
        }
    }
    #endregion
    private void OnClick(GameObject go)
    {
        if (go == button__recharge.gameObject)
        {
            UIManager.Instance.OpenUi<UI_Recharge>(false);
        } else if (go == button__return.gameObject)
        {
            // Closes through the UI manager rather than hiding the GameObject locally.
            UIManager.Instance.CloseUi<UI_Vip>(isJustClose: false);
        }
    }
    #region 语言处理

    private UIClient__Tool_ToggleController giftToggleController;
    private UIClient__Tool_ToggleController buyToggleController;
    private UIClient__Tool_ToggleController privilegeToggleController;
    private Text text__Language_TopRecharge;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        giftToggleController = toggle__gift.GetComponent<UIClient__Tool_ToggleController>();
        buyToggleController = toggle__buy.GetComponent<UIClient__Tool_ToggleController>();
        privilegeToggleController = toggle__privilege.GetComponent<UIClient__Tool_ToggleController>();
        // Initial image states match the selection Reset forces on every open: gift on, buy and
        // privilege off.
        giftToggleController.OnValueChanged(true);
        buyToggleController.OnValueChanged(false);
        privilegeToggleController.OnValueChanged(false);

        text__Language_TopRecharge = button__recharge.transform.Find("text__recharge").GetComponent<Text>();

    }
    #endregion

}
