/*
 * Legion donation window with two side-by-side panels, silver and diamond. OnInitWindow finds the
 * widgets, sends all three button clicks to OnClick, and loads how many donation rows each type
 * has. OnOpenWindow uses the player's donation counts so far to pick the next row per type, fills
 * in its rewards and cost, and enables each donate button only when the cost is affordable and VIP
 * allowance remains. A donate click sends a CS_LegionDonate request typed 1 for diamond or 2 for
 * silver and remembers that panel's icon. ShowEffect then plays the effect on the remembered icon.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Linq;using System.Text;using ClientDataManager;using Net; using DG.Tweening; using UnityEngine;using UnityEngine.EventSystems;using UnityEngine.UI;using UnityEngine.AI;using SettingNS;using Client; using System.Text.RegularExpressions;using Common;using UILogicExtension;using ProtoBuf;

//psd界面位置
//军团界面 -- 捐赠 -- 普通捐赠 - 元宝捐赠

public class UI_Army_Donate : UI_Behaviour_Language {
	private Button button__close;
	private Text sliver__text__army_capital;
	private Text sliver__text__army_exp;
	private Text sliver__text__role_exploit;
	private Text sliver__text__role_contribution;
	private Text sliver__text__coin_num;
	private Button sliver__button__donate;
	private Text sliver__text__times;
	private Text sliver__text_coin_type;
	private Text Diamond_text__army_capital;
	private Text Diamond_text__army_exp;
	private Text Diamond_text__role_exploit;
	private Text Diamond_text__role_contribution;
	private Text Diamond_text__coin_num;
	private Button Diamond_button__donate;
	private Text Diamond_text__times;
	private Text Diamond_text_coin_type;

	// 特效播放元素
	GameObject sliverEffectRoot;
	GameObject diamondEffectRoot;
	/// <summary>
	/// Icon root picked by the most recent donate click, used as the effect's anchor in ShowEffect.
	/// It is null until a donate button has been clicked.
	/// </summary>
	GameObject currentSendBtn;
	protected override void OnInitWindow()
	{
		button__close = transform.Find("button__close").GetComponent<Button>();
		sliver__text__army_capital = transform.Find("SilverDonate/text__army_capital").GetComponent<Text>();
		sliver__text__army_exp = transform.Find("SilverDonate/text__army_exp").GetComponent<Text>();
		sliver__text__role_exploit = transform.Find("SilverDonate/text__role_exploit").GetComponent<Text>();
		sliver__text__role_contribution = transform.Find("SilverDonate/text__role_contribution").GetComponent<Text>();
		sliver__text__coin_num = transform.Find("SilverDonate/text__coin_num").GetComponent<Text>();
		sliver__button__donate = transform.Find("SilverDonate/button__donate").GetComponent<Button>();
		sliver__text__times = transform.Find("SilverDonate/text__times").GetComponent<Text>();
		sliver__text_coin_type = transform.Find("SilverDonate/text_coin_type").GetComponent<Text>();
		Diamond_text__army_capital = transform.Find("DiamondDonate/text__army_capital").GetComponent<Text>();
		Diamond_text__army_exp = transform.Find("DiamondDonate/text__army_exp").GetComponent<Text>();
		Diamond_text__role_exploit = transform.Find("DiamondDonate/text__role_exploit").GetComponent<Text>();
		Diamond_text__role_contribution = transform.Find("DiamondDonate/text__role_contribution").GetComponent<Text>();
		Diamond_text__coin_num = transform.Find("DiamondDonate/text__coin_num").GetComponent<Text>();
		Diamond_button__donate = transform.Find("DiamondDonate/button__donate").GetComponent<Button>();
		Diamond_text__times = transform.Find("DiamondDonate/text__times").GetComponent<Text>();
		Diamond_text_coin_type = transform.Find("DiamondDonate/text_coin_type").GetComponent<Text>();
		sliverEffectRoot = transform.Find("SilverDonate/image__item_icon").gameObject;
		diamondEffectRoot = transform.Find("DiamondDonate/image__item_icon").gameObject;
		// All three buttons share OnClick, which tells them apart by comparing the clicked
		// GameObject.
		UGUI_EventListener.Get(Diamond_button__donate.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(sliver__button__donate.gameObject).onClick = OnClick;
		UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
		// The controllers already exist from their field initialisers, so they can be bound to
		// their widgets here.
		_btnDiamond.Register(Diamond_button__donate);
		_btnSliver.Register(sliver__button__donate);
		_textdiamond.Register(Diamond_text__coin_num);
		_textsliver.Register(sliver__text__coin_num);
		// Row counts per donation type (1 diamond, 2 silver, the same codes sent in the request).
		// OnOpenWindow clamps the row index with them.
		armyDonateDiamondCount = ResMan.Instance.LoadCSV__ArmyDonateInfoCount(1);
		armyDonateSliverCount = ResMan.Instance.LoadCSV__ArmyDonateInfoCount(2);
	}

	//c#委托事件
	void OnClick(GameObject go)
	{
		if (go == Diamond_button__donate.gameObject)
		{
			// A donate button switched off by OnOpenWindow's checks makes this click send nothing.
			if (!Diamond_button__donate.enabled) return;
			currentSendBtn = diamondEffectRoot;
			// Both panels send the same message id. Only the request's type field tells diamond
			// (1) from silver (2) apart.
			int msgId = 1128;
			var msgReq = new Msg.CS_LegionDonate();
			msgReq.type = 1;
			// Nothing on screen is updated here. The panel values are recomputed only in
			// OnOpenWindow.
			Session.Send((short)msgId, msgReq);
		}
		else if (go == sliver__button__donate.gameObject)
		{
			if (!sliver__button__donate.enabled) return;
			currentSendBtn = sliverEffectRoot;
			int msgId = 1128;
			var msgReq = new Msg.CS_LegionDonate();
			msgReq.type = 2;
			Session.Send((short)msgId, msgReq);
		}
		else if (go == button__close.gameObject)
		{
			CloseWindow(true, true);
		}
	}
	//军团捐赠成功特效播放
	public void ShowEffect()
	{
		ErrorDialog.ShowTips_Language("Army1064");
		// Shows the effect relative to whichever icon the last donate click stored in
		// currentSendBtn.
		ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_007", Vector3.zero, currentSendBtn, 4);
	}

	//语言
	Text Image_Capital;
	Text Image_Army_Exp;
	Text Image_Role_Exploit;
	Text Image_Role_Contribution;
	Text Image_Donate;
	Text Image_Capital2;
	Text Image_Army_Exp2;
	Text Image_Role_Exploit2;
	Text Image_Role_Contribution2;
	Text Image_Donate2;
	Text image_TopTitle;
	/// <summary>
	/// The donate labels are found under sliver__button__donate and Diamond_button__donate.
	/// OnInitWindow must therefore have assigned those fields before this runs, or it throws a
	/// NullReferenceException.
	/// </summary>
	protected override void OnInitLanguageComponent()
	{
		base.OnInitLanguageComponent();
		Image_Capital = transform.Find("SilverDonate/text__armyCapital").GetComponent<Text>();
		Image_Army_Exp = transform.Find("SilverDonate/text__armyExp").GetComponent<Text>();
		Image_Role_Exploit = transform.Find("SilverDonate/text__ownExploit").GetComponent<Text>();
		Image_Role_Contribution = transform.Find("SilverDonate/text__ownContribution").GetComponent<Text>();
		Image_Donate = sliver__button__donate.transform.Find("text__donate").GetComponent<Text>();
		Image_Capital2 = transform.Find("DiamondDonate/text__armyCapital").GetComponent<Text>();
		Image_Army_Exp2 = transform.Find("DiamondDonate/text__armyExp").GetComponent<Text>();
		Image_Role_Exploit2 = transform.Find("DiamondDonate/text__ownExploit").GetComponent<Text>();
		Image_Role_Contribution2 = transform.Find("DiamondDonate/text__ownContribution").GetComponent<Text>();
		Image_Donate2 = Diamond_button__donate.transform.Find("text__donate").GetComponent<Text>();
		image_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
	}

	/// <summary>
	/// The two panels share every label key except the coin type labels: Army1020 for silver and
	/// Army1021 for diamond.
	/// </summary>
	protected override void UpdateShowLanguage()
	{
		base.UpdateShowLanguage();
		SetLanguageImage(Image_Capital, "ArmyUI1015");
		SetLanguageImage(Image_Army_Exp, "ArmyUI1016");
		SetLanguageImage(Image_Role_Exploit, "ArmyUI1021");
		SetLanguageImage(Image_Role_Contribution, "ArmyUI1019");
		SetLanguageImage(Image_Donate, "ArmyUI1023");
		SetLanguageImage(Image_Capital2, "ArmyUI1015");
		SetLanguageImage(Image_Army_Exp2, "ArmyUI1016");
		SetLanguageImage(Image_Role_Exploit2, "ArmyUI1021");
		SetLanguageImage(Image_Role_Contribution2, "ArmyUI1019");
		SetLanguageImage(Image_Donate2, "ArmyUI1023");
		SetLanguageImage(image_TopTitle, "ArmyUI1027");
		SetLanguageImage(sliver__text_coin_type, "Army1020");
		SetLanguageImage(Diamond_text_coin_type, "Army1021");
	}

	Tool_UIButtonController _btnSliver = new Tool_UIButtonController();
	Tool_UIButtonController _btnDiamond = new Tool_UIButtonController();

	ToolTextColour _textsliver = new ToolTextColour();
	ToolTextColour _textdiamond = new ToolTextColour();
	int armyDonateDiamondCount;
	int armyDonateSliverCount;
	/// <summary>
	/// Zero-based index of the donation row to show per type. OnOpenWindow clamps it to the last
	/// row of the table.
	/// </summary>
	int currentTimes_diamond;
	int currentTimes_sliver;

	protected override void OnOpenWindow(params object[] objects)
	{
		// Once the next donation would pass the table, the last row is reused. With 5 rows: 2 done
		// gives index 2 (row 3); 4 done gives 4+1>=5, so index 4 (row 5); 7 done also gives index
		// 4.
		if (ClientDateBase.Instance().ArmyData.DonateTimes__Diamond + 1 >= armyDonateDiamondCount)
		{
			currentTimes_diamond = armyDonateDiamondCount - 1;
		}
		else
		{
			currentTimes_diamond = ClientDateBase.Instance().ArmyData.DonateTimes__Diamond;
		}

		if (ClientDateBase.Instance().ArmyData.DonateTimes__Sliver + 1 >= armyDonateSliverCount)
		{
			currentTimes_sliver = armyDonateSliverCount - 1;
		}
		else
		{
			currentTimes_sliver = ClientDateBase.Instance().ArmyData.DonateTimes__Sliver;
		}

		// Rows are looked up one-based together with the type code, so index 2 loads row 3, the
		// cost and rewards of the next donation.
		var diamondInfo = ResMan.Instance.LoadCSV__ArmyDonateInfo(currentTimes_diamond + 1, 1);
		var silverInfo = ResMan.Instance.LoadCSV__ArmyDonateInfo(currentTimes_sliver + 1, 2);

		// The VIP level 0 row serves as a baseline for the %2 value in the times text.
		VipLevelInfo info = ResMan.Instance.LoadCSV_VipLevelInfo(0);

		// Remaining donations today: the current VIP level's allowance minus donations already
		// made. This goes to zero or below once the allowance is used up.
		int silverNum = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.SilverDonate - ClientDateBase.Instance().ArmyData.DonateTimes__Sliver;
		int diamondNum = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.DiamondDonate - ClientDateBase.Instance().ArmyData.DonateTimes__Diamond;

		// Only the first CoinCost entry is checked: the player's balance of that currency key must
		// be at least its amount.
		bool canDonateDiamond = ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(diamondInfo.CoinCost[0].Key) >= diamondInfo.CoinCost[0].Value;
		bool canDonateSilver = ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(silverInfo.CoinCost[0].Key) >= silverInfo.CoinCost[0].Value;

		// A button is enabled only when both hold: the cost is affordable and remaining count > 0.
		_btnDiamond.Set__IsEnable(canDonateDiamond && diamondNum > 0);
		_btnSliver.Set__IsEnable(canDonateSilver && silverNum > 0);

		// The cost text is recoloured when the cost is unaffordable. Running out of remaining
		// donations does not change its colour.
		_textdiamond.changedTextColor(!canDonateDiamond);
		_textsliver.changedTextColor(!canDonateSilver);

		Diamond_text__army_capital.text = "+" + diamondInfo.Capital.ToString();
		Diamond_text__army_exp.text = "+" + diamondInfo.ArmyExp.ToString();
		Diamond_text__coin_num.text = diamondInfo.CoinCost[0].Value.ToString();
		Diamond_text__role_exploit.text = "+" + diamondInfo.Exploit.ToString();
		Diamond_text__role_contribution.text = "+" + diamondInfo.Contribution.ToString();

		// %1 is remaining donations (the same value as diamondNum). %2 is the current VIP
		// allowance minus the VIP 0 allowance. For example, an allowance of 5 with 2 done and a
		// VIP 0 allowance of 3 gives %1=3 and %2=2.
		Diamond_text__times.text = ResMan.Instance.LoadCSV_Language("Army1022").Replace("%1", (ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.DiamondDonate - ClientDateBase.Instance().ArmyData.DonateTimes__Diamond).ToString()).Replace("%2", (ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.DiamondDonate - info.DiamondDonate).ToString());
		sliver__text__army_capital.text = "+" + silverInfo.Capital.ToString();
		sliver__text__army_exp.text = "+" + silverInfo.ArmyExp.ToString();
		sliver__text__coin_num.text = silverInfo.CoinCost[0].Value.ToString();
		sliver__text__role_exploit.text = "+" + silverInfo.Exploit.ToString();
		sliver__text__role_contribution.text = "+" + silverInfo.Contribution.ToString();
		// Same text as the diamond panel, built from the silver allowance and count.
		sliver__text__times.text = ResMan.Instance.LoadCSV_Language("Army1022").Replace("%1", (ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.SilverDonate - ClientDateBase.Instance().ArmyData.DonateTimes__Sliver).ToString()).Replace("%2", (ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.SilverDonate - info.SilverDonate).ToString());
	}
}
