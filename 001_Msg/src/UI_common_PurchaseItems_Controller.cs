/*
 * Runs one purchase row of the quick-buy popup. OnOpenWindow takes an item id and a quantity,
 * looks up the shop entry for that item, and fills the icon, name, quantity, description and total
 * price. It enables the buy button only when the player holds at least that total. A click on the
 * enabled button sends a shopping request for the quantity and dispatches
 * Event_UiQuickPuchase_CloseUi, which the enclosing popup listens for to close itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_common_PurchaseItems_Controller : UI_Behaviour_Language
{

    private Image image__item_icon;
    private Image image__coin_icon;
    private Text text__item_num;
    private Text text__item_name;
    private Text text__usedes;
    private Text text__coin_num;
    private Button button__one;
    private ShopItemCVO cache_Shopiteminfo;


    private Text text__buy;
    /// <summary>
    /// Registered with the buy button in OnInitWindow. It is enabled or disabled in OnOpenWindow
    /// based on affordability.
    /// </summary>
    Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        text__usedes = transform.Find("text__usedes").GetComponent<Text>();
        text__coin_num = transform.Find("OneCost/text__coin_num").GetComponent<Text>();
        image__coin_icon = transform.Find("OneCost/image__coin_icon").GetComponent<Image>();
        button__one = transform.Find("button__one").GetComponent<Button>();
        // The caption is named text__one or text__ten depending on which row this is, so whichever
        // exists is used.
        if (button__one.transform.Find("text__one"))
            text__buy = button__one.transform.Find("text__one").GetComponent<Text>();
        else
            text__buy = button__one.transform.Find("text__ten").GetComponent<Text>();

        UGUI_EventListener.Get(button__one.gameObject).onClick = OnClick;
        toolUiButtonController.Register(button__one);
    }

    private void OnClick(UnityEngine.GameObject go)
    {
        if (go == button__one.gameObject)
        {
            // A disabled button ignores the click, so an unaffordable total sends no request.
            if (button__one.enabled == false)
                return;
 
            Session.SendShoppingRequest(useNumber, cache_Shopiteminfo.ShopId, cache_Shopiteminfo.Id, cache_Shopiteminfo.ItemId);
            UIEventManager.DispatchEvent(UIDefine.Event_UiQuickPuchase_CloseUi);
        }
    }

    /// <summary>
    /// Overwritten by each OnOpenWindow with the row's quantity before any click can use it.
    /// </summary>
    private int useNumber=1;

    protected override void OnOpenWindow(params object[] objects)
    {
        // Both arguments must be boxed ints, the item id and then the quantity.
        int Item = (int) objects[0];
        int num = (int) objects[1];
        useNumber = num;
        cache_Shopiteminfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ShopItemInfo__ByItemId(2, Item);

        var cfg = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(cache_Shopiteminfo.ItemId);

        // The item icon loads synchronously, while the coin icon loads asynchronously from the
        // currency type number.
        image__item_icon.sprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/ItemIcon/" + cfg.ItemIcon);
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + cache_Shopiteminfo._costCoin[0], image__coin_icon);
        text__item_num.text = num.ToString();
        text__item_name.text = cfg.Name;

        // Only a quantity of exactly 10 gets 90% of the list price, rounded down. For example, a
        // unit price of 20 gives 180 for ten instead of 200, and 20 for one.
        int totalCoin = useNumber == 10
            ? Mathf.FloorToInt(0.9f*cache_Shopiteminfo._costCoin[1]*useNumber)
            : cache_Shopiteminfo._costCoin[1]*useNumber;
        text__coin_num.text = Mathf.FloorToInt(totalCoin).ToString();
        // For example, holding 150 of the currency against a total of 180 disables the button.
        toolUiButtonController.Set__IsEnable(ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(cache_Shopiteminfo._costCoin[0]) >= totalCoin);
        text__usedes.text = UI_Behaviour_Helper.GetItemFunctionDes(cfg);



    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Only the buy caption is localised in this row.
        SetLanguageImage(text__buy, "CommonUI1046");
    }
}
