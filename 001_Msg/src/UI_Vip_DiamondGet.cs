/*
 * Runs the VIP diamond lucky draw. The window shows how many draws remain and what the next one
 * costs, and the player asks the server for a draw. The reply's item id drives a timed highlight
 * sweep over the item slots that lands on a slot holding that item. canSendRequest blocks a second
 * request until the draw ends or the window closes. After landing, a reward window opens, and its
 * callback reopens this window so the counts and cost are recomputed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

public class UI_Vip_DiamondGet : UI_Behaviour_Language
{
	private Button button__close;
	private Button button__diamondget;
	
	private Text text__times;
	private Text text__cost_value;
	
	private UI_Vip_DiamondGet_ItemController[] _diamondItemArrary;

	private UI_Vip_DiamondGet_ItemController _currentSelectedItem;

	private UI_Vip_GetItems vipGetItems;

	


	private ToolTextColour _toolTextColour;

	Tool_UIButtonController _toolUiButtonControllerDiamondgetButton=new Tool_UIButtonController();
	Tool_UIButtonController _toolUiButtonControllerConfirmButton=new Tool_UIButtonController();


	private UI_Vip ui_Vip;

	/// <summary>
	/// Cleared when a request is sent and set again in EndLuckyDraw or on close, so repeated clicks
	/// while waiting send only one request.
	/// </summary>
	private bool canSendRequest=true;

	void OnClick (GameObject go)
	{
		if (go == button__diamondget.gameObject) {
			if (button__diamondget.enabled) {
				if(!canSendRequest)
				{
					return;
				}
				canSendRequest=false;
				Session.Send(MsgCode.CS_VIP_DIAMOND);
				Session.ShowSmallLoading__WhenSendRequestToSever();
			}

		} else if (go == button__close.gameObject) {
			if (!button__close.enabled) {
				return;
			}
			canSendRequest=true;
			CloseWindow(true,true);
			ui_Vip.UiVipCoinGet.OpenWindow();
			ResetSelectState();
		}


	}
	

	protected override void OnInitWindow ()
	{
		button__close = transform.Find ("button__close").GetComponent<Button> ();
		button__diamondget = transform.Find ("button__diamondget").GetComponent<Button> ();
		
		text__cost_value = transform.Find ("text__cost_value").GetComponent<Text> ();
		text__times = transform.Find ("text__times").GetComponent<Text> ();
		Text_Language_cost = transform.Find ("Text_cost").GetComponent<Text> ();
		ui_Vip = transform.parent.GetComponent<UI_Vip> ();

		_diamondItemArrary = transform.Find ("ItemGrid").GetComponentsInChildren<UI_Vip_DiamondGet_ItemController> (true);
		_toolUiButtonControllerDiamondgetButton.Register (button__diamondget);
		_toolUiButtonControllerConfirmButton.Register (button__close);
		_toolTextColour = new ToolTextColour ();
		_toolTextColour.Register(text__cost_value);
		
		UGUI_EventListener.Get (button__diamondget.gameObject).onClick = OnClick;
		UGUI_EventListener.Get (button__close.gameObject).onClick = OnClick;
		SingletonGeneric<MsgManager>.Instance.AddMsgCallBack (MsgCode.SC_VIP_DIAMOND, this);
		sb = new StringBuilder ();
	}
	private StringBuilder sb;
	protected override void OnOpenWindow (params object[] objects)
	{
		VipLevelInfo nowInfo = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo;
		VipLevelInfo nullInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_VipLevelInfo (0);
		// Above VIP 0 the total shown is the level's VipDiamond minus the level-0 value; for
		// example, 5 at the current level and 2 at level 0 shows 3.
		int diamondtimes = ClientDateBase.Instance()._VipData.VipLv == 0 ? nowInfo.VipDiamond : nowInfo.VipDiamond-nullInfo.VipDiamond;
		int currentDiamondTime = ClientDateBase.Instance()._VipData.CurrentVIpDiamondNum;
		int remaindate = ClientDateBase.Instance()._VipData.GetRemainDiamondTimes ();

		sb.Length = 0;
		sb.Append (SingletonGeneric<ResMan>.Instance.LoadCSV_Language ("Vip1006"));
		text__times.text = sb.Replace ("%1", remaindate.ToString ()).Replace ("%2", diamondtimes.ToString ()).ToString ();

		int max = SingletonGeneric<ResMan>.Instance.LoadCSV_VipDiamondMaxTimes ();
		// The next draw is one past the draws used, capped at the table maximum: with a maximum of
		// 5, 4 used gives 5, and 5 used stays at 5.
		int selectTimes = currentDiamondTime < max ? currentDiamondTime + 1 : currentDiamondTime;
		VipDiamondInfo nextdiamondifno = SingletonGeneric<ResMan>.Instance.LoadCSV_VipDiamondInfo (selectTimes);

		bool isenoughdiamond = ClientDateBase.Instance().CurrencyData.Diamond >= nextdiamondifno.VipDiamondCost;
		text__cost_value.text = nextdiamondifno.VipDiamondCost.ToString ();
		_toolTextColour.changedTextColor(!isenoughdiamond);
		
		// The draw button is usable only when draws are left and there are enough diamonds for the
		// next cost.
		_toolUiButtonControllerDiamondgetButton.Set__IsEnable(remaindate <= 0 ? false : isenoughdiamond);
		ResetSelectState ();
		
		for (int i = 0; i < _diamondItemArrary.Length; i++) {
			// Slot i is filled from ClientItemShow[i], so that list needs at least as many entries
			// as there are slots.
			_diamondItemArrary[i].OpenWindow(nextdiamondifno.ClientItemShow[i].Key);
		}
	}
	
	protected override void UI_OnDisable ()
	{
		_currentSelectedItem = null;
	}


	List<int> _fliterlist=new List<int>();
	/// <summary>
	/// Collects every slot index whose cached item equals itemid and picks one at random, so an
	/// item shown in several slots can land on any of them; at least one slot must hold the item.
	/// </summary>
	private int GetSelectedItemPosition (int itemid)
	{
		_fliterlist.Clear ();
		for (int i = 0; i < _diamondItemArrary.Length; i++) {
			if(_diamondItemArrary[i].Cache_Itemid==itemid)
			{
				_fliterlist.Add(i);
			}
		}
		
		int num=UnityEngine.Random.Range (0, _fliterlist.Count);
		return _fliterlist[num];
	}

	private int _lastSelectPostion;
	void BeginLuckyDraw (int itemid)
	{
		int totalTime = 0;
		int time01 = 0;
		int time02 = 0;
		int selectPosition = GetSelectedItemPosition (itemid);
		_currentSelectedItem = _diamondItemArrary [selectPosition];

		// Two full laps plus the steps to the target make the last step, totalTime-1, map to index
		// selectPosition. With 8 slots, target 5 and start 0, totalTime is 22: steps 0-2 start
		// 0.5s apart, steps 3-17 start 0.05s apart from 1.5s, steps 18-20 start at 2.25, 2.85 and
		// 3.45s, and step 21 fires at 3.97s on slot 5.
		totalTime = selectPosition + 1 + _diamondItemArrary.Length * 2;


		// The sweep starts on the slot where the previous draw landed; from index 3 or more, the
		// 0.5s opening steps are skipped and time01 stays 0.
		for (int i = _lastSelectPostion; i < totalTime; i++) {
			int index = i % _diamondItemArrary.Length;
			if (i < 3) {
				DelayHelper.DelayDo (0.5f * i, (int num) => {
					_diamondItemArrary [num].DealySetSelect (0.5f);
				}, index);
				time01 = i + 1;
			} else if (i >= 3 && i < totalTime - 4) {
				DelayHelper.DelayDo (0.5f * time01 + 0.05f * (i - time01), (int num) => {
					_diamondItemArrary [num].DealySetSelect (0.05f);
				}, index);
				time02 = i + 1;
			} else if (i >= totalTime - 4 && i < totalTime - 1) {
				DelayHelper.DelayDo (0.5f * time01 + 0.05f * (time02 - time01) + 0.6f * (i - time02), (int num) => {
					_diamondItemArrary [num].DealySetSelect (0.6f);
				}, index);
			}else if(i==totalTime-1)
			{
				// The last step flashes nothing. It ends the draw only if _currentSelectedItem is
				// still this slot, and that check fails once UI_OnDisable has cleared it.
				DelayHelper.DelayDo (0.5f * time01 + 0.05f * (time02 - time01) + 0.6f * (i - time02)-0.08f, (int num) => {
					if(_currentSelectedItem==_diamondItemArrary [num])
					{
						EndLuckyDraw(itemid);
					}
				}, index);
			}
			_lastSelectPostion=selectPosition;
		}


	}


	/// <summary>
	/// Leaves the landed slot highlighted. After 0.1s it opens the reward window, which is created
	/// once and kept in vipGetItems, and re-enables requests and the close button; the draw button
	/// waits for the reopen.
	/// </summary>
	private void EndLuckyDraw (int itemid)
	{
		_currentSelectedItem.SetSelect (true);
		DelayHelper.DelayDo (0.1f, () => {
			if (vipGetItems == null) {
				vipGetItems=SingletonGeneric<ResMan>.Instance.AddUI<UI_Vip_GetItems>("UI_Vip_GetItems",transform,false);
			}
			vipGetItems.OpenWindow(itemid,new Action(()=>{

				OpenWindow();
			}));
			//update item data
			ui_Vip.UiVipCoinGet.OpenWindow ();
			//enable button close
			canSendRequest=true;
			button__close.enabled = true;
		});
	}
	

	void ResetSelectState ()
	{
		for (int i = 0; i < _diamondItemArrary.Length; i++) {
			_diamondItemArrary [i].SetSelect (false);
		}
	}
	
	public override void MsgCallBack (Packet pack)
	{
		Msg.SC_VipDiamond msg = pack.ReadProtobuf<Msg.SC_VipDiamond> ();
		// Both buttons are disabled for the whole sweep, and the reply's diamondNum is used as the
		// item id to land on.
		button__close.enabled = false;
		_toolUiButtonControllerDiamondgetButton.SetDisable();
		BeginLuckyDraw (msg.diamondNum);
	}
	private Text text__Language_TopTitle;
	private Text text__Language_button;
	private Text Text_Language_cost;
	protected override void OnInitLanguageComponent ()
	{
		base.OnInitLanguageComponent ();
		text__Language_TopTitle = transform.Find ("Title/text__title").GetComponent<Text> ();
		text__Language_button = button__diamondget.transform.Find("text__diamondget").GetComponent<Text>();
	}
	
	protected override void UpdateShowLanguage ()
	{
		base.UpdateShowLanguage ();
		SetLanguageImage (text__Language_TopTitle, "VIipUI1005");
		SetLanguageImage (text__Language_button, "VIipUI1006");
		SetLanguageImage (Text_Language_cost, "Vip1007");
	}
}
