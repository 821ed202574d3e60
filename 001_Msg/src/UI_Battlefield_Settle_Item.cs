/*
 * Shows one reward icon and its count. The data comes either from a server ItemInfo or from a
 * key/value pair whose key picks the icon.
 */
using Msg;
using UI_Enum;
using UnityEngine.UI;

public class UI_Battlefield_Settle_Item : UI_Behaviour
{
	Image image__item_icon;

	Text text__item_num;

	protected override void UI_Awake()
	{
		base.UI_Awake();

		// Lookups run on Awake so either SetUpdateShow overload can be called straight after
		// instantiation.
		InitWindow();
	}

	protected override void OnInitWindow()
	{
		this.image__item_icon = this.transform.Find("Image/image__item_icon").GetComponent<Image>();
		this.text__item_num = this.transform.Find("text__item_num").GetComponent<Text>();
	}

	protected override void OnOpenWindow(params object[] objects)
	{

	}

	public void SetUpdateShow(ItemInfo _info)
	{
		var item = ResMan.Instance.LoadCSV_ItemInfo(_info.itemDataId);

		UI_Behaviour_Helper.GetItemInfo__Sprite(item, this.image__item_icon);

		this.text__item_num.text = _info.itemNum.ToString();
	}

	public void SetUpdateShow(UI_struct.Map map)
	{
		// Key -1 marks an empty slot. The slot is hidden and its text is left untouched, and
		// nothing in this class makes it visible again.
		if (map.Key == -1)
		{
			this.gameObject.SetActive(false);
			return;
		}
		else
		{
			// Keys up to 30 load an icon by path, while larger keys go through the item table.
			if (map.Key <= 30)
			{
				// 货币
				ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/Icon" + map.Key, this.image__item_icon);
			}
			else
			{
				// 物品
				var item = ResMan.Instance.LoadCSV_ItemInfo(map.Key);
				UI_Behaviour_Helper.GetItemInfo__Sprite(item, this.image__item_icon);
			}
		}
		this.text__item_num.text = map.Value.ToString();
	}
}
