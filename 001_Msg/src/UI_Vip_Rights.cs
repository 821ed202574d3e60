/*
 * Shows the rights of one VIP level and lets the player step through levels 0 to maxVipLevel with
 * arrow buttons, starting at the player's own level. Each open or step rebuilds every row from
 * that level's table entry. A row is filled from a language template, or hidden when the level
 * gives it nothing, and the scroll view then returns to the top.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UI_Vip_Rights : UI_Behaviour_Language
{
	private Text[] text__viprightArrary;
	private Image image__Viplevel_num;

	private Button button__left;
	private Button button__right;

	private ScrollRect m_scrollrect;

	private int currentShowLV;
	private int maxVipLevel;

	private Image text__Language_TopTitle;

	protected override void OnInitWindow ()
	{
		text__viprightArrary = transform.Find ("ScrollRect_Right/Grid_right").GetComponentsInChildren<Text> (true);
		button__right = transform.Find ("button__right").GetComponent<Button> ();
		button__left = transform.Find ("button__left").GetComponent<Button> ();
		image__Viplevel_num = transform.Find ("image__Viplevel_num").GetComponent<Image> ();
		m_scrollrect = transform.Find ("ScrollRect_Right").GetComponent<ScrollRect> ();
		// The table count minus one is the highest level that can be browsed, since levels start
		// at 0.
		maxVipLevel = SingletonGeneric<ResMan>.Instance.LoadCSV_MaxVipLevel () - 1;

		UGUI_EventListener.Get (button__right.gameObject).onClick = OnClick;
		UGUI_EventListener.Get (button__left.gameObject).onClick = OnClick;
	}

	protected override void OnOpenWindow (params object[] objects)
	{
		currentShowLV = ClientDateBase.Instance()._VipData.VipLv;
		UpdateShow ();
	}

	void OnClick (GameObject go)
	{
		if (go == button__left.gameObject) {
			// Clicks are bounded here as well as by UpdateArrow hiding the arrows at the ends.
			if (currentShowLV <= 0) {
				return;
			}
			currentShowLV--;
			UpdateShow ();
		} else if (go == button__right.gameObject) {
			if (currentShowLV >= maxVipLevel) {
				return;
			}
			currentShowLV++;
			UpdateShow ();
		}
	}

	void UpdateShow ()
	{
		UpdateArrow ();
		image__Viplevel_num.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite ("Number/VipLevel_big/" + currentShowLV);
		VipLevelInfo vipInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_VipLevelInfo (currentShowLV);

		int rightValue = 0;
		string itemName = string.Empty;
		for (int i = 0; i < text__viprightArrary.Length; i++) {
			// Without a one-off gift list, rows 0 to 3 are hidden.
			if (vipInfo.VipGiftList == null && i < 4) {
				text__viprightArrary[i].gameObject.SetActive (false);
				continue;
			}

			string rightText;
			if (i < 4) {
				rightText = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("VipRights1001");
			} else if (i < 8) {
				rightText = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("VipRights1002");
			} else {
				// Rows 8 and up use the key VipRights plus 1000+i-5, so row 8 reads VipRights1003
				// and row 20 reads VipRights1015.
				rightText = SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("VipRights" + (1000 + i - 5));
			}

			rightValue = 0;
			// Rows 0-3 show one-off gift items, rows 4-7 show daily gift entries 0-3, and rows 8
			// and up show a single number; row 19 and any row past 20 have no case, so they keep 0
			// and are hidden.
			switch (i) {
			case 0:
			case 1:
			case 2:
			case 3:
				itemName = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo (vipInfo.VipGiftList[i].Key).GetItemName (true);
				rightValue = vipInfo.VipGiftList[i].Value;
				break;
			case 4:
			case 5:
			case 6:
			case 7:
				itemName = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo (vipInfo.VipDailyGift[i - 4].Key).GetItemName (true);
				rightValue = vipInfo.VipDailyGift[i - 4].Value;
				break;
			case 8:
				rightValue = vipInfo.Purchasespirit;
				break;
			case 9:
				rightValue = vipInfo.FreeMoneyTree;
				break;
			case 10:
				rightValue = vipInfo.PayMoneyTree;
				break;
			case 11:
				rightValue = vipInfo.VipDiamond;
				break;
			case 12:
				rightValue = vipInfo.Arena;
				break;
			case 13:
				rightValue = vipInfo.Ladder;
				break;
			case 14:
				rightValue = vipInfo.Chapter;
				break;
			case 15:
				rightValue = vipInfo.SilverDonate;
				break;
			case 16:
				rightValue = vipInfo.DiamondDonate;
				break;
			case 17:
				rightValue = vipInfo.HelpTimes;
				break;
			case 18:
				rightValue = vipInfo.SecretArea;
				break;
			case 20:
				rightValue = vipInfo.CampMonsterNum;
				break;
			}

			// A zero value hides the row.
			if (rightValue == 0) {
				text__viprightArrary[i].gameObject.SetActive (false);
			} else {
				// Single-value templates take the number as %1; item templates take the item name
				// as %1 and the count as %2.
				if (i >= 8) {
					rightText = rightText.Replace ("%1", rightValue.ToString ());
				} else {
					rightText = rightText.Replace ("%1", itemName).Replace ("%2", rightValue.ToString ());
				}
				text__viprightArrary[i].text = rightText;
				text__viprightArrary[i].gameObject.SetActive (true);
			}
		}

		// Waits one frame after the rows' activation changes, then sets the position to 1, which
		// is the top of the vertical scroll.
		DelayHelper.AfterFrameDo (1, () => {
			m_scrollrect.verticalNormalizedPosition = 1f;
		});
	}

	void UpdateArrow ()
	{
		button__left.gameObject.SetActive (currentShowLV > 0);
		button__right.gameObject.SetActive (currentShowLV < maxVipLevel);
	}

	protected override void OnInitLanguageComponent ()
	{
		base.OnInitLanguageComponent ();
		text__Language_TopTitle = transform.Find ("Bg/Image_VipRights").GetComponent<Image> ();
	}

	protected override void UpdateShowLanguage ()
	{
		base.UpdateShowLanguage ();
		SetLanguageImage (text__Language_TopTitle, "121008");
	}
}
