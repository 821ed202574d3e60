/*
 * Shows one VIP shop offer (icon, quantity, total price, VIP level needed and discount) and hands
 * buy clicks to the UI_Vip_Shop two levels up. Each open picks one of three states: bought,
 * disabled for too low a VIP level or too little currency, or purchasable. Once HaveRecieved is
 * true, the item shows as bought on every later open, because the branches that clear it run only
 * when it is false.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_Vip_VipShop_Item : UI_Behaviour_Language
{
	private Image image__item_icon;
	private Text text__item_num;

	private Button button__buy;

	private Text text_condition;
	private Text text__discount_value;

	private Text Text_cost;
	private Text text__item_price;

	private GameObject gameObject__button__buy;

	private UI_Vip_Shop _vipShop;

	private ShopItemCVO cache_shopItemInFo;

	private bool haveRecieved;

	private Tool_UIButtonController _toolUiButtonController=new Tool_UIButtonController();
	private ToolTextColour _toolTextColour_price=new ToolTextColour();

	public bool HaveRecieved {
		get {
			return haveRecieved;
		}
		set {
			haveRecieved = value;
		}
	}

	private C_ItemInfo cache_iteminfo;
	/// <summary>
	/// Buy clicks are ignored while button__buy is disabled; clicking the icon shows the item tips.
	/// </summary>
	void OnClick (GameObject go)
	{
		if (go == button__buy.gameObject) {
			if (button__buy.enabled) {
				_vipShop.OnBuyButtonClick (this,cache_shopItemInFo);
			}
		} else if (go == image__item_icon.gameObject) {
			UI_TipsManager.ShowTips(cache_iteminfo);
		}
	}
	
	//load ui
	protected override void OnInitWindow ()
	{
		text__item_num = transform.Find ("text__item_num").GetComponent<Text> ();
		text_condition = transform.Find ("text_condition").GetComponent<Text> ();
		text__discount_value = transform.Find ("DiscountBg/text__discount_value").GetComponent<Text> ();

		Text_cost = transform.Find ("Text_cost").GetComponent<Text> ();
		text__item_price = transform.Find ("text__item_price").GetComponent<Text> ();

		image__item_icon = transform.Find ("IconMask/image__item_icon").GetComponent<Image> ();
		// The icon must catch raycasts to receive its own click.
		image__item_icon.raycastTarget = true;
		// gameObject__button__buy holds the image__bought marker, which is shown once the item is
		// bought.
		gameObject__button__buy = transform.Find ("image__bought").gameObject;

		button__buy = transform.Find("button__buy").GetComponent<Button> ();
		_vipShop = transform.parent.parent.GetComponent<UI_Vip_Shop> ();

		_toolUiButtonController.Register(button__buy);
		_toolTextColour_price.Register(text__item_price);

		UGUI_EventListener.Get (button__buy.gameObject).onClick = OnClick;
		UGUI_EventListener.Get (image__item_icon.gameObject).onClick = OnClick;
	}
	
	protected override void OnOpenWindow (params object[] objects)
	{
		ShopItemCVO shopItemInFo = (ShopItemCVO)objects [0];
		cache_shopItemInFo = shopItemInFo;

		cache_iteminfo=SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(shopItemInFo.ItemId);
		text__item_num.text = shopItemInFo.MaxTime.ToString ();
		// _costCoin[1] is a unit price multiplied by MaxTime, which is also shown as the quantity,
		// so 20 per unit times 5 gives 100; _costCoin[0] selects the currency that is checked
		// below.
		text__item_price.text = (shopItemInFo._costCoin[1] * shopItemInFo.MaxTime).ToString ();
		text_condition.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("Vip1004").Replace("%1",shopItemInFo.ConditionValue.ToString());

		// A Discount of exactly 10 means no discount, so the badge is hidden.
		if (shopItemInFo.Discount == 10f) {
			text__discount_value.enabled=false;
		} else {
			text__discount_value.enabled=true;
			string discounttext=shopItemInFo.Discount.ToString();
			// English shows 10 minus Discount and other languages show Discount itself, so a
			// Discount of 8 shows 2 in English and 8 otherwise, followed by the Vip1018 text.
			if(ClientDateBase.Instance().ClientLanguageEnum==LanguageEnum.English)
			{
				discounttext=(10-shopItemInFo.Discount).ToString();
			}

			text__discount_value.text=discounttext+SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1018");
		}


		UI_Behaviour_Helper.GetItemInfo__Sprite (cache_iteminfo,image__item_icon);
		
		// An item already marked received, or with Num at 0 or below, shows as bought.
		if ((HaveRecieved) || shopItemInFo.Num <=0) {
			SetHaveRecieved ();
		} else if (ClientDateBase.Instance()._VipData.VipLv < shopItemInFo.ConditionValue || ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(shopItemInFo._costCoin[0])<shopItemInFo._costCoin[1] * shopItemInFo.MaxTime) {
			// The price is flagged only when currency is short, not when only the VIP level is too
			// low.
			_toolTextColour_price.changedTextColor((ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(shopItemInFo._costCoin[0])<shopItemInFo._costCoin[1] * shopItemInFo.MaxTime));
			SetButtonDisable();
		} else {
			SetButtonEnable ();
		}


	}

	void SetButtonDisable()
	{
		_toolUiButtonController.SetDisable();
		gameObject__button__buy.SetActive (false);
		HaveRecieved = false;

	}
	/// <summary>
	/// Public so UI_Vip_Shop can mark this item after a purchase.
	/// </summary>
	public void SetHaveRecieved ()
	{
		_toolUiButtonController.SetActivity(false);
		gameObject__button__buy.SetActive (true);
		HaveRecieved = true;
	}

	void SetButtonEnable ()
	{
		_toolUiButtonController.SetEnable();
		HaveRecieved = false;
		gameObject__button__buy.SetActive (false);
	}

	private Text image__Language_buy;
	private Text image__Language_hasbought;


	protected override void OnInitLanguageComponent ()
	{
		base.OnInitLanguageComponent ();
		image__Language_buy = button__buy.transform.Find("text__buy").GetComponent<Text> ();
		image__Language_hasbought = transform.Find("image__bought/text__bought").GetComponent<Text> ();
	}
	protected override void UpdateShowLanguage ()
	{
		base.UpdateShowLanguage ();
		SetLanguageImage (image__Language_hasbought, "CommonUI1036");
		SetLanguageImage (image__Language_buy, "CommonUI1023");
		Text_cost.text=SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1005");
	}


	
}
