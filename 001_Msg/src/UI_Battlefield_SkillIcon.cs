/*
 * Drives one skill button in the battle skill bar. Awake wires the toggle and the press listeners
 * once. SetIcon fills the button from the skill table and locks it when mana or skill type rule it
 * out. Selecting the button writes its skill id into the Battlefield singleton and shows or clears
 * the targeting effect. ReSetIcon blanks the slot. Long press shows a skill tip, and releasing or
 * leaving the button hides it; both happen only while the acting hero belongs to the local player.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Battlefield_SkillIcon : MonoBehaviour {
	int skill_id = 0;
	bool _is_selected = false;//是否选择

	Battlefield battle { get { return Battlefield.Instance;} }

	UI_Battlefield ui_battle { get {return Battlefield.Instance.ui_battle;} }
	public Toggle toggle;

	Image image__skill_icon;
	Image image__mana;
	Text text__skill_type;
	Image image__disable;
	
	bool isInit = false;
	/// <summary>
	/// Mirrors the toggle's last on state, so that a second "on" event from the toggle does not
	/// re-run target selection.
	/// </summary>
	bool isOn = false;
	void Awake(){
		init ();
	}

	void init(){

		if(isInit == true)
		{
			return ;
		}
		isInit = true;

		toggle = GetComponent<Toggle> ();
		toggle.onValueChanged.AddListener((StateChange) => {
			if(StateChange)
			{
				//重复点击没用
				if(isOn == true)return;
				Selected = true;
				isOn = true;
			}
			else
			{
				Selected = false;
				isOn = false;
			}
		});

		image__skill_icon = transform.Find("image__skill_Icon").GetComponent<Image>();
		image__mana = transform.Find("image__mana").GetComponent<Image>();
		text__skill_type = transform.Find("text__skill_type").GetComponent<Text>();
		image__disable = transform.Find("image__disable").GetComponent<Image>();

		UGUI_EventListener.Get(this.gameObject).onLongPress = OnLongPress;
		UGUI_EventListener.Get(this.gameObject).onExit = OnPointerExit;
		UGUI_EventListener.Get(this.gameObject).onUp = OnPointerExit;
	}

	public bool Selected
	{
		get{return _is_selected;}
		set{
			_is_selected = value;
			// Selection goes through only while Battlefield.UseSkillEnd is false. When it is true,
			// the effect is cleared, but _is_selected still keeps the value passed in.
			if(value && !Battlefield.Instance.UseSkillEnd)
			{
				Battlefield.Instance.selectSkillId = skill_id;
				Battlefield.Instance.targetGet(skill_id);
				// In auto-trustee mode the target effect is cleared rather than shown, even though
				// the skill id and targets are still set.
				if(Session.AUTO_TRUSTEE)
				{
					Battlefield.Instance.reSetTargetEffect();
				}
				else
				{
					Battlefield.Instance.setTargetEffect();
				}
				toggle.isOn = true;
			}
			else
			{
				Battlefield.Instance.reSetTargetEffect();
			}
		}
	}//bool Selected

	/// <summary>
	/// Sets the icon(技能按钮的初始化).等到下回合开始才能初始化
	/// </summary>
	/// <param name="hero">Hero.</param>
	/// <param name="skill_id">技能ID</param>
    public void SetIcon(FightHero hero, int skill_id = 0)
    {
		//这个skill_id是skillinfo里面的唯一ID
		this.skill_id = skill_id;
		// Starts the button as interactable, so that the branches below can only lock it and never
		// unlock it.
		toggle.interactable = true;
		//获取技能信息
		SkillInfo skillInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo (skill_id);
		image__skill_icon.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Skill(skillInfo.SkillIcon);
		if(skillInfo.CostMana > 0)
		{
			//消耗mp的情况下才显示
			image__mana.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number("Battle/Mana/" + skillInfo.CostMana.ToString());
			// With CostMana 0 the mana image keeps whatever state it had before; ReSetIcon is what
			// hides it.
			image__mana.gameObject.SetActive(true);
		}
		// Type 1 always makes the toggle non-interactive, while its overlay stays hidden by the
		// check below unless mana is short; types outside 1 to 4 keep the previous label text.
		if(skillInfo.SkillType == 1)
		{
			toggle.interactable = false;
			text__skill_type.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1007",false,false);
		}
		else if(skillInfo.SkillType == 2)
		{
			text__skill_type.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1008",false,false);
		}
		else if(skillInfo.SkillType == 3)
		{
			text__skill_type.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1009",false,false);
		}
		else if(skillInfo.SkillType == 4)
		{
			text__skill_type.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1010",false,false);
		}
		text__skill_type.gameObject.SetActive(true);

		//技能按钮置灰(mp不足以释放技能的,非主动技能，非留有一口血)
		if((Battlefield.Instance.mp >= skillInfo.CostMana)
			&&(((skillInfo.SkillType == 3 || skillInfo.SkillType == 4)&&hero.Info.ifSlay) ||
			 (skillInfo.SkillType == 1 || skillInfo.SkillType == 2)))
		{
			// Reached only when mp covers CostMana and the type is 1 or 2, or the type is 3 or 4
			// with hero.Info.ifSlay set.
			image__disable.gameObject.SetActive(false);
		}
		else
		{
			// Example: mp 2 with CostMana 3 lands here. So does a type 3 skill costing 2 with mp 5
			// but ifSlay false. Either way the toggle is locked and the grey overlay is shown.
			toggle.interactable = false;
			image__disable.gameObject.SetActive(true);
		}
    }//void SetIcon

	public void ReSetIcon(FightHero hero, int skill_id = 0){
		image__skill_icon.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Skill("Icon_Skill_none");
		toggle.interactable = false;
		// If the toggle was on, this raises onValueChanged with false, which sets Selected to
		// false and clears the target effect.
		toggle.isOn = false;
		image__mana.gameObject.SetActive(false);
		text__skill_type.gameObject.SetActive(false);
		image__disable.gameObject.SetActive(false);
		ui_battle.SkillTips.gameObject.SetActive(false);
	}

	public void OnLongPress(GameObject go){
		if(Battlefield.Instance.ActionHero != null)
		{
			if(Battlefield.Instance.ActionHero.Info.roleId == SceneSTable.Instance.SelfVO.playerId)
			{
				float scalef = GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor;
				float height = toggle.GetComponent<RectTransform>().rect.height*scalef;
				float x,y;
				Vector2 vI = toggle.GetComponent<RectTransform>().anchoredPosition;
				// Offsets are divided by the scale factor, while the button height is multiplied
				// by it. Example: scale factor 2 and rect height 100 give height 200. The tip then
				// sits at x + 90 and y + 100 + 15 from the button's anchored position.
				x = vI.x + 180/scalef;
				y =  toggle.GetComponent<RectTransform>().anchoredPosition.y + height/2 + 30/scalef;
				Vector2 v = new Vector2(x,y);
				ui_battle.setTips(1,skill_id,v,true);
				
			}
		}
	}
	public void OnPointerExit(GameObject go){
		if(Battlefield.Instance.ActionHero != null)
		{
			if(Battlefield.Instance.ActionHero.Info.roleId == SceneSTable.Instance.SelfVO.playerId)
			{
				Vector2 v = new Vector2();
				// Both pointer-up and pointer-exit land here, so lifting the finger after a long
				// press hides the tip.
				ui_battle.setTips(1,skill_id,v,false);
			}
		}
	}
}
