/*
 * Scrolls queued notices across the screen one at a time, in the manner of a marquee. OnInitWindow
 * makes the text size itself to its content and pivots it on its left edge. OnOpenWindow dequeues
 * one notice and fills the text through UpdateTextContent. It then tweens the text leftwards, and
 * AfterShowAction resets its position and either reopens for the next queued notice or closes. The
 * isInProgress flag is shared by these methods so that only one scroll runs at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using DG.Tweening;
using Shade;

//*****name: UI_Announce*****
public class UI_Announce : UI_Behaviour {
	private Text m_text;
	private RectTransform transform_text;
	bool isInProgress;
	protected override void OnInitWindow() {
		transform_text = transform.Find("AnnounceBg/text__Announce").GetComponent<RectTransform>();
		m_text = this.transform.Find("AnnounceBg/text__Announce").GetComponent<Text>();
		// The preferred-size fit makes rect.width follow the text length, which the scroll
		// distance in OnOpenWindow relies on.
		m_text.GetOrAddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
		transform_text.pivot = new Vector2(0f, 0.5f);
	}

	protected override void OnOpenWindow(params object[] objects) {
		// Bringing the window to the front happens before the busy check, so a call during a
		// scroll still raises it.
		CacheTransform.SetAsLastSibling();
		// While a scroll runs, further opens leave their notices queued, and AfterShowAction picks
		// them up.
		if (isInProgress) {
			return;
		}
		isInProgress = true;

		UpdateTextContent();
		// Waiting one frame lets the size fitter apply the new text, so the width read here
		// matches it.
		DelayHelper.AfterFrameDo(1, ()=> {
			float width = transform_text.rect.width;
			// With the left pivot, moving to -(240 + width) puts the right edge at -240; for
			// example, width 400 gives x = -640, tweened over 6 seconds with snapping.
			Vector2 targetPos = new Vector2(-(240 + width), transform_text.anchoredPosition.y);
			transform_text.DOAnchorPos(targetPos, 6f, true).OnComplete(AfterShowAction);
		});
	}

	private void UpdateTextContent() {
		// Takes one notice from the queue and fills its language template's %1/%2/%3 markers by
		// event type; other types keep the template unchanged.
		C_NoticeInfo singleInfo = ClientDateBase.Instance().PopNoticeData.DeQeueInfo();
		StringBuilder sb = new StringBuilder(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(singleInfo.Content));
		C_HeroInFo hInfo;
		int colourId, qu, id_hero, quality;
		int type = singleInfo.Type;
		switch (type) {
			case (int)Shade.EventType.Equip:
				switch (singleInfo.SubType) {
				case (int)EquipEventID.Craft:
					sb.Replace("%1", singleInfo.RoleName).Replace("%2", SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(int.Parse(singleInfo.Params[0])).GetItemName(true));
					break;
				case (int)EquipEventID.Soul:
					sb.Replace("%1", singleInfo.RoleName).Replace("%2", SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(int.Parse(singleInfo.Params[0])).GetItemName(true));
					break;
				case (int)EquipEventID.Eudemon:
					{
					hInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(int.Parse(singleInfo.Params[0]));
					colourId = hInfo.IniQuality;
					// Quality ids of 6 and above wrap modulo 5, with 0 mapped to 5: for example, 7
					// gives 2, 10 gives 5 and 3 stays 3.
					qu = colourId >= 6 ? colourId % 5 : colourId;
					if (qu == 0) {
						qu = 5;
					}
					// The quality template's own %1 is filled with qu before the result replaces
					// %2.
					sb.Replace("%1", singleInfo.RoleName).Replace("%2", UI_Behaviour_Helper.GetHeroQualityLanguageById(colourId).Replace("%1", qu.ToString())).Replace("%3", hInfo.Name);
					break;
				}
				case (int)EquipEventID.Upgrade:
					// Here Params[1] carries the quality id and Params[0] the hero id.
					id_hero = int.Parse(singleInfo.Params[1]);
					quality = id_hero >= 6 ? id_hero % 5 : id_hero;
					if (quality == 0) {
						quality = 5;
					}
					sb.Replace("%1", singleInfo.RoleName).Replace("%2", SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(int.Parse(singleInfo.Params[0])).Name).Replace("%3", UI_Behaviour_Helper.GetHeroQualityLanguageById(id_hero).Replace("%1", quality.ToString()));
					break;
				case (int)EquipEventID.MasterEquip:
					sb.Replace("%1", singleInfo.RoleName).Replace("%2", SingletonGeneric<ResMan>.Instance.LoadCSV_EquipInfo(int.Parse(singleInfo.Params[0])).EquipName).Replace("%3", singleInfo.Params[1]);
					break;
				}
				break;
			case (int)Shade.EventType.ServerNotice:
				sb.Replace("%1", singleInfo.Params[0]);
				break;
		}
		m_text.text = sb.ToString();
	}

	// 显示完成后的跑马灯处理
	private void AfterShowAction() {
		// This resets to the start position x = 250 (y = 0) for the next scroll.
		transform_text.anchoredPosition = new Vector2(250, 0);
		// Clearing the flag before reopening lets OnOpenWindow start the next notice instead of
		// returning early.
		isInProgress = false;
		if (ClientDateBase.Instance().PopNoticeData.HaveNoticeInfo()) {
			OpenWindow();
		} else {
			CloseWindow();
		}  
	}
}
