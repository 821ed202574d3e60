/*
 * Shows an item's icon, name and count from the item table, with no click handling and no coin
 * branch. Init requires all three children to exist. SetData accepts a bare id, which gives count
 * 1, or an {id, count} array, ignoring any further elements.
 */
using UnityEngine.UI;
using UnityEngine;

using DataBaseSpace;


public class ItemIcon2 : HMComponent
{
    int itemId;
    int itemCount;
    Image image__item_icon;
    Text text__item_num;
    Text text__item_name;
    protected void Init() {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_name = transform.Find("text__item_name").GetComponent<Text>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
    }

    public override void SetData(object _data)
    {
        if (image__item_icon == null)
        {
            Init();
        }

        if (_data is int)
        {
            itemId = (int)_data;
            itemCount = 1;
        }
        else
        {
            int[] ids = (int[])_data;
            itemId = ids[0];
            itemCount = ids[1];
        }

        // Every id goes through the item table, including the low ids that ItemIcon routes to the
        // coin table.
        C_ItemInfo cItem = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemId);
        UI_Behaviour_Helper.GetItemInfo__Sprite(cItem, this.image__item_icon, null);
        this.text__item_name.text = cItem.Name;
        // The count is printed as-is, with no hiding or formatting.
        this.text__item_num.text = itemCount.ToString();
    }
}
