/*
 * Fills the VIP shop grid from the list passed at open, one entry per child item by index. It
 * relays buy clicks to the server and remembers which item asked, so RefeshAfterShopping can mark
 * just that item bought and then forget it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_Vip_Shop : UI_Behaviour,IShopComponent {

	private UI_Vip_VipShop_Item[] _uiVipVipShopItemArrary;
	private UI_Vip_VipShop_Item cache_item;
	protected override void OnInitWindow ()
	{
		_uiVipVipShopItemArrary = transform.Find ("Grid_item").GetComponentsInChildren<UI_Vip_VipShop_Item> ();
	}
	protected override void OnOpenWindow (params object[] objects)
	{
		List<ShopItemCVO> shopItemInfoArrary=objects[0] as List<ShopItemCVO>;
		for (int i = 0; i < _uiVipVipShopItemArrary.Length; i++) {
			_uiVipVipShopItemArrary[i].OpenWindow( shopItemInfoArrary[i]);
		}
	}

	public void OnBuyButtonClick(UI_Vip_VipShop_Item _item,ShopItemCVO shopItemInFo)
	{
		cache_item=_item;
		Session.SendShoppingRequest (shopItemInFo.Num,shopItemInFo.ShopId,shopItemInFo.Id,shopItemInFo.ItemId);
		Session.ShowSmallLoading__WhenSendRequestToSever ();
	}

	public void UpdateShow(params object[] objects)
	{
		OpenWindow (objects);
	}

	public void RefeshAfterShopping()
	{
		// Does nothing when no purchase is pending.
		if(cache_item==null)
		{
			return;
		}
			cache_item.HaveRecieved=true;
			cache_item.SetHaveRecieved();
			cache_item=null;
	}
}
