/*
 * Drives the ladder matching wait screen. On enable it shows the player's own team and re-rolls
 * random enemy icons every 0.1 s as a placeholder. When the window is opened with an S_Fight_Enter
 * message, it stops that cycle, clears the slots and fills both lineups and the enemy name from
 * the message. Cancel sends the ladder cancel message and brings back the sibling Main panel and
 * return button. Every method shares the two six-slot icon lists built in OnInitWindow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Matching_Loading : UI_Behaviour_Language
{
	
	Button button__cancel;
	Text text__ownrole_name;
	Text text__enemyrole_name;
	
	/// <summary>
	/// Each list holds one Image per Hero_1 to Hero_6 slot, in slot order. Index i maps to
	/// Hero_(i+1).
	/// </summary>
	List<Image> self_hero_icon_list = new List<Image>();
	List<Image> enemy_hero_icon_list = new List<Image>();
	
	Text text__Language_cancel;


	void OnEnable()
	{
		UI_OnEnable ();

		//开始匹配，获取本地自己的信息
		SetSelfDateBeforeMatched ();
		
		//本地模拟匹配，假装显示，每0.1秒，获取随机数，并进行赋值
		InvokeRepeating ("SetEnemyDateBeforeMatched", 0, 0.1f);
	}
	
	protected override void OnInitWindow ()
	{
		//mono script reference by objects
		self_hero_icon_list.Clear ();
		enemy_hero_icon_list.Clear ();
		for (int i = 0; i < 6; i++) 
		{
			Image self_hero_icon = transform.Find("OwnHeroList/Hero_" + (i + 1) + "/IconMask/image__hero_icon").GetComponent<Image>();
			self_hero_icon.gameObject.SetActive(false);
			self_hero_icon_list.Add(self_hero_icon);
			
			Image enemy_hero_icon = transform.Find("EnemyHeroList/Hero_" + (i + 1) + "/IconMask/image__hero_icon").GetComponent<Image>();
			enemy_hero_icon.gameObject.SetActive(false);
			enemy_hero_icon_list.Add(enemy_hero_icon);
			
		}

		text__enemyrole_name = transform.Find("text__enemyrole_name").GetComponent<Text> ();
		text__ownrole_name = transform.Find("text__ownrole_name").GetComponent<Text> ();
		
		button__cancel = transform.Find("button__cancel").GetComponent<Button> ();
		
		UGUI_EventListener.Get (button__cancel.gameObject).onClick = OnButtonClick;
	}

	protected override void OnOpenWindow (params object[] objects)
	{
		Msg.S_Fight_Enter msg = null;
		// An empty argument list, or a first argument of another type, leaves msg null, and the
		// random enemy cycle keeps running.
		if (objects.Length > 0) {
			msg = objects[0] as Msg.S_Fight_Enter;
		}
		
		if (msg != null)
		{
			//stop invoke
			CancelInvoke("SetEnemyDateBeforeMatched");
			
			//reset ui first
			Reset();
			
			InitWindow();
			
			button__cancel.gameObject.SetActive(false);
			
			// show enemy roleName
			List<string> enemyList = msg.strikeRoleId == 1 ? msg.redNameList : msg.blueNameList;
			if(enemyList.Count > 0)
			{
				text__enemyrole_name.text = enemyList[0];
			}
			
			int ownfightheroCount = 0 ;
			int enemyfightheroCount = 0 ;
			foreach (Msg.FightObject fightobject in msg.fightObjs) {
				string icon = null;
				if (fightobject.monster) {
					 icon = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(fightobject.heroId).HeroIcon;
				} else {
					 icon = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(fightobject.heroId).HeroIcon;
				}

				// Each fighter goes to the next free slot on its side: own fighters by roleId
				// match, all others to the enemy row. The two counters advance independently.
				if (fightobject.roleId == SceneSTable.Instance.SelfVO.playerId) 
				{
					self_hero_icon_list[ownfightheroCount].gameObject.SetActive(true);
					// parent.parent is the Hero_n slot. Its empty-frame image is hidden once the
					// slot shows a hero, and Reset shows it again.
					self_hero_icon_list[ownfightheroCount].transform.parent.parent.transform.Find("image__iconframe_none").gameObject.SetActive(false);
					self_hero_icon_list[ownfightheroCount].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(icon);
					ownfightheroCount++;
				} 
				else 
				{
					enemy_hero_icon_list[enemyfightheroCount].gameObject.SetActive(true);
					enemy_hero_icon_list[enemyfightheroCount].transform.parent.parent.transform.Find("image__iconframe_none").gameObject.SetActive(false);
					enemy_hero_icon_list[enemyfightheroCount].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(icon);
					enemyfightheroCount++;
				}
			}
		}
	}

	void OnButtonClick (GameObject go)
	{
		if (go == button__cancel.gameObject) 
		{
			btn_CancelOnClick();
		}
	}
	
	void btn_CancelOnClick ()
	{
		CancelInvoke("SetEnemyDateBeforeMatched");
		
		// The server is told to stop matching before the local screen is reset and hidden.
		Session.Send(MsgCode.CS_LADDER_CANCEL_MATCHING);
		
		gameObject.SetActive (false);
		Reset ();
		// Main and Title/button__return are looked up as siblings under this window's parent, not
		// under this window.
		transform.parent.transform.Find("Main").gameObject.SetActive(true);
		transform.parent.transform.Find("Title/button__return").gameObject.SetActive(true);

		RequestGuideSystem();
	}
	
	//匹配前展示自方阵容
	void SetSelfDateBeforeMatched()
	{
		text__ownrole_name.text = ClientDateBase.Instance().PlayerInfoData.PlayerName;
		
		List<C_HeroInFo> self_team = ClientDateBase.Instance().TeamData.GetTeamArrary__HeroList(false, false);
		
		for (int i = 0; i < self_team.Count; i++) 
		{
			self_hero_icon_list[i].gameObject.SetActive(true);
			self_hero_icon_list[i].transform.parent.parent.transform.Find("image__iconframe_none").gameObject.SetActive(false);
			self_hero_icon_list[i].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(self_team[i].HeroIcon);
		}
	}
	
	//随机展示敌方阵容
	void SetEnemyDateBeforeMatched() 
	{
		List<C_HeroInFo> enemy_team = ClientDateBase.Instance().HeroData.GetRandomHeroIDList__UILadderMatch(6);
		
		// Only as many slots as heroes returned are refreshed; slots beyond that keep their
		// earlier state.
		for (int i = 0; i < enemy_team.Count; i++) 
		{
			enemy_hero_icon_list[i].gameObject.SetActive(true);
			enemy_hero_icon_list[i].transform.parent.parent.transform.Find("image__iconframe_none").gameObject.SetActive(false);
			enemy_hero_icon_list[i].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(enemy_team[i].HeroIcon);
		}
	}
	
	//重置处理界面
	void Reset() 
	{
		for (int i = 0; i < enemy_hero_icon_list.Count; i++) 
		{
			enemy_hero_icon_list[i].gameObject.SetActive(false);
			enemy_hero_icon_list[i].transform.parent.parent.transform.Find("image__iconframe_none").gameObject.SetActive(true);
		}

		for (int i = 0; i < self_hero_icon_list.Count; i++) 
		{
			self_hero_icon_list[i].gameObject.SetActive(false);
			self_hero_icon_list[i].transform.parent.parent.transform.Find("image__iconframe_none").gameObject.SetActive(true);
		}
	}

	#region 多语言转化

	/// <summary>
	/// MonoBehaviour script 引用控件
	/// </summary>
	protected override void OnInitLanguageComponent() 
	{
		base.OnInitLanguageComponent ();

		// The cancel label is found under button__cancel, so that field must already be assigned
		// when this runs.
		text__Language_cancel = button__cancel.transform.Find("text__cancel").GetComponent<Text>();
	}
	
	/// <summary>
	/// 把多语言转化为实际显示
	/// </summary>
	protected override void UpdateShowLanguage() 
	{
		base.UpdateShowLanguage ();

		// Puts the text for key LadderUI1004 on the cancel label.
		SetLanguageImage(text__Language_cancel, "LadderUI1004"); 
	}

	#endregion
}
