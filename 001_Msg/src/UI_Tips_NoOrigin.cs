/*
 * Fills an item-detail popup from either a bag item (C_ItemInfo) or a currency (CoinCVO) passed as
 * the first open argument. It shows the name, the owned amount, the description text and the icon.
 * OnOpenWindow clears both sources, tries the item cast first, then the coin cast, and calls the
 * matching show method. Each show method also stores a TaskJumpHelperInfo built from that source's
 * jump fields. The close button only deactivates the GameObject.
 */
using DataSupport;
using UnityEngine.UI;

public class UI_Tips_NoOrigin : UI_Behaviour_Language
{
    private Button button__close;
    private Text text__item_name;
    private Text text__item_num;
    private Text text__functiondes;
    private Image image__item_icon;
    /// <summary>
    /// At most one of itemInfo and coinInfo is non-null after an open; each show method clears the
    /// other one.
    /// </summary>
    protected C_ItemInfo itemInfo;
    protected CoinCVO coinInfo;


    protected TaskJumpHelperInfo taskJumpHelper;

    protected override void OnInitWindow()
    {
        this.button__close = this.transform.Find("button__close").GetComponent<Button>();
        this.text__item_name = this.transform.Find("ItemInfo/text__item_name").GetComponent<Text>();
        this.text__item_num = this.transform.Find("ItemInfo/text__item_num").GetComponent<Text>();
        this.text__functiondes = this.transform.Find("ItemInfo/text__functiondes").GetComponent<Text>();
        this.image__item_icon = this.transform.Find("ItemInfo/image__item_icon").GetComponent<Image>();

        UGUI_EventListener.Get(this.button__close.gameObject).onClick = onClick;
    }

    private void onClick(UnityEngine.GameObject go)
    {
        if (go == this.button__close.gameObject)
        {
            gameObject.SetActive(false);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Both sources are reset so data from a previous open cannot leak into this one. If
        // objects[0] is neither type, the labels keep their old text.
        itemInfo = null;
        coinInfo = null;
        itemInfo = objects[0] as C_ItemInfo;
        if (itemInfo != null)
        {
            ItemUpdateShow();
        }
        else
        {
            coinInfo = objects[0] as CoinCVO;
            if (coinInfo != null)
            {
                CoinUpdateShow();
            }
        }
        // Moving the popup to the last sibling makes it render above its siblings under the same
        // parent.
        this.transform.SetAsLastSibling();
    }

    private void ItemUpdateShow()
    {
        this.coinInfo = null;
        if (this.itemInfo != null)
        {
            this.taskJumpHelper = new TaskJumpHelperInfo(this.itemInfo.JumpUiType, this.itemInfo._JumpUi, this.itemInfo._JumpDes, this.itemInfo._jumpvalue);
            text__item_name.text = itemInfo.Name;
            // The "Bag1009" template has %1 replaced by the owned count; for example, 7 in the bag
            // fills %1 with "7".
            text__item_num.text = ResMan.Instance.LoadCSV_Language("Bag1009").Replace("%1", ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(itemInfo.Id).ToString());

            string functionDes = UI_Behaviour_Helper.GetItemFunctionDes(this.itemInfo, true);
            // When the function text is non-empty, a blank line separates it from the item
            // description; otherwise only the description is shown.
            text__functiondes.text = !string.IsNullOrEmpty(functionDes)
                ? functionDes + "\n\n" + itemInfo.ItemDes
                : itemInfo.ItemDes;
            UI_Behaviour_Helper.GetItemInfo__Sprite(this.itemInfo, this.image__item_icon);
        }
    }

    private void CoinUpdateShow()
    {
        if (this.coinInfo == null)
        {
            return;
        }

        this.itemInfo = null;
        this.taskJumpHelper = new TaskJumpHelperInfo(this.coinInfo.JumpUItype, this.coinInfo._jumpUI, this.coinInfo._jumpDes, this.coinInfo._jumpvalue);
        text__item_name.text = ResMan.Instance.LoadCSV_Language(coinInfo.ItemName);
        text__item_num.text = ResMan.Instance.LoadCSV_Language("Bag1009").Replace("%1", ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(this.coinInfo.Id).ToString());

        // The string "-1" marks a missing text key: the description then becomes empty instead of
        // being looked up.
        var itemdes = this.coinInfo.ItemDes != "-1" ? (ResMan.Instance.LoadCSV_Language(this.coinInfo.ItemDes)) : string.Empty;

        if (this.coinInfo.FunctionDes != "-1")
        {
            text__functiondes.text = ResMan.Instance.LoadCSV_Language(this.coinInfo.FunctionDes) + "\n\n" + itemdes;
        }
        else
        {
            text__functiondes.text = itemdes;
        }


        // The icon path is built from the currency id; an Id of 3 loads
        // "Sprites/Icon/ItemIcon/Icon3".
        ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/Icon" + this.coinInfo.Id, image__item_icon);
    }
}
