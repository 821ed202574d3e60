/*
 * Fills one row of the legion list from an ArmyLegionData given as the first open argument, and
 * hides the row when no data is given. On its first open it finds the main legion window five
 * parents up and the ScrollRect two parents up. It then sets the name, camp, chief, level, member
 * count and treasure texts. The row's button is enabled only for the legion leader, and clicks are
 * ignored while the list is still moving.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
public class UI_Army_Main_ArmyList_ArmyInfoController : UI_Behaviour_Language
{
    private Text text__army_name;
    private Text text__army_camp_human;
    private Text text__army_camp_orc;
    private Text text__army_chief;
    private Text text__army_level;
    private Text text__army_memeber;
    private Text text__army_rich;
    private Button m__button;
    private UI_Army_Main uiArmyMain;//军团UI界面
    private Image image__relation;
	private GridLayoutGroup Grid_ArmyInfo;
	private ScrollRect m__scrollrect;

    private Text text_ally;
    private Text text_oppose;
    protected override void OnInitWindow()
    {
        text__army_camp_human= transform.Find("Grid_ArmyInfo/Army_Camp/text__camp_0").GetComponent<Text>();
        text__army_camp_orc= transform.Find("Grid_ArmyInfo/Army_Camp/text__camp_1").GetComponent<Text>();
        text__army_name=transform.Find("Grid_ArmyInfo/Army_Name/text__army_name").GetComponent<Text>();
        text__army_chief=transform.Find("Grid_ArmyInfo/Army_Chief/text__army_chief").GetComponent<Text>();
        text__army_level=transform.Find("Grid_ArmyInfo/Army_Level/text__army_level").GetComponent<Text>();
        text__army_memeber = transform.Find("Grid_ArmyInfo/Army_member/text__army_member").GetComponent<Text>();
        text__army_rich=transform.Find("Grid_ArmyInfo/Army_rich/text__army_rich").GetComponent<Text>();
        image__relation=transform.Find("image__relation").GetComponent<Image>();
	    Grid_ArmyInfo= transform.Find("Grid_ArmyInfo").GetComponent<GridLayoutGroup>();
        m__button = GetComponent<Button>();
        UGUI_EventListener.Get(m__button.gameObject).onClick = OnClick;
    }
    void OnClick(GameObject go)
    {
        if (go == m__button.gameObject)
        {
			// A click is dropped when the button is disabled or the list's vertical speed is above
			// 5, so a touch that ends a fling does not count as a click.
			if (!m__button.enabled||Math.Abs(m__scrollrect.velocity.y) > 5)
			{
				// 如果惯性速度太大，本次点击不处理
				return;
			}
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // A null argument array or a null first entry hides the row and skips every text update.
        if (objects == null || objects[0] == null)
        {         
            CacheGameObject.SetActive(false);
            return;
        }
        // The parent lookups run only once, and they rely on the row sitting at fixed depths below
        // the scroll view and the main window.
        if (!uiArmyMain)
        {
            uiArmyMain = transform.parent.parent.parent.parent.parent.GetComponent<UI_Army_Main>();
	        m__scrollrect = transform.parent.parent.GetComponent<ScrollRect>();
        }

        CanUpdateLanguage();

        ArmyLegionData data = (ArmyLegionData)objects[0];
        m__button.enabled = ClientDateBase.Instance().ArmyData.isLeader();
        text__army_name.text = data.LegionName;
        // Camp 0 shows the human label, and any other value shows the orc label.
        bool isHuman = (data.Camp == 0);
        text__army_camp_human.enabled = isHuman;
        text__army_camp_orc.enabled = !isHuman;
        text__army_chief.text = data.RoleName;
        text__army_level.text = data.LegionLv.ToString();
        // For example, 12 members in a legion whose level maps to a limit of 30 shows "12/30".
        text__army_memeber.text = data.MemeberNum + "/" + SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyMaxMember(data.LegionLv);
        text__army_rich.text = data.Treasure.ToString();

        // Relation 1 enables the ally text, 2 enables the oppose text, and any other value enables
        // neither. The relation image that holds them is then hidden.
        text_ally.enabled = data.Relation==1;
        text_oppose.enabled = data.Relation == 2;
        image__relation.gameObject.SetActive(false);
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text_ally= image__relation.transform.Find("text__relation_0").GetComponent<Text>();
        text_oppose = image__relation.transform.Find("text__relation_1").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__army_camp_human, "CommonUI1041");
        SetLanguageImage(text__army_camp_orc, "CommonUI1042");
        SetLanguageImage(text_ally, "ArmyUI1059");
        SetLanguageImage(text_oppose, "ArmyUI1060");
    }
}
