/*
 * Shows the player's army summary, their own role details and a scrolling list of army event
 * widgets, all read from ClientDateBase. OnInitWindow finds the child controls by path and wires
 * the exit button. OnOpenWindow fills the basic info, the detail info and the event list, while
 * UpdateInfo refreshes only the details and events. Event widgets are kept in
 * gameObject__Event__List: reused when its count matches the data, extended when it does not, and
 * shrunk by Clear or ResetLayOutWhenTimeOut, with MakeLayOut placing the rows after each extension
 * or removal. The exit button opens a separate exit panel that is loaded on first use, and the
 * static labels are found and filled from language keys in OnInitLanguageComponent and
 * UpdateShowLanguage.
 */
using UnityEngine;
using System.Collections.Generic;
using DataBaseSpace;
using DG.Tweening;
using UnityEngine.UI;
public class UI_Army_Info : UI_Behaviour_Language
{
    Text text__army_name;
    Text text__army_leader;
    Text text__member_num;
    Text text__capital_num;
    Text text__army_level;
    Slider slider_army_exp;
    Text text__levelexp_current;
    Text text__levelexp_max;
    Button button__exit;
    Text text__contribution_num;
    Text text__role_official;
    Text text__exploit_num;

    /// <summary>
    /// Grid that parents every event widget; MakeLayOut uses its rect height as the reference for
    /// row positions.
    /// </summary>
    RectTransform ArmyEvent_ParentRectransfrom;

    ScrollRect m_scrollrect;

    /// <summary>
    /// Stays null until the first asynchronous load finishes, then is cached and reused.
    /// </summary>
    UI_Army_Exit _uiArmyExit;
    GameObject go_none;
    GameObject go_event;

    /// <summary>
    /// One widget per event, where index i is paired with data[i] from the army event dictionary's
    /// values on each refresh.
    /// </summary>
    List<GameObject> gameObject__Event__List = new List<GameObject>();

    protected override void OnInitWindow()
    {

        

        text__army_name = transform.Find("ArmyInfo/text__army_name").GetComponent<Text>();//军团名
        text__army_leader = transform.Find("ArmyInfo/text__army_leader").GetComponent<Text>();//军团长
        text__army_level = transform.Find("ArmyInfo/text__army_level").GetComponent<Text>();//军团等级
        text__capital_num = transform.Find("ArmyInfo/text__capital_num").GetComponent<Text>();//军资
        text__member_num = transform.Find("ArmyInfo/text__member_num").GetComponent<Text>();//成员
        slider_army_exp = transform.Find("ArmyInfo/slider_army_exp").GetComponent<Slider>();//军团经验
        text__levelexp_current = slider_army_exp.transform.Find("text__levelexp_current").GetComponent<Text>();//军当前经验值
        text__levelexp_max = slider_army_exp.transform.Find("text__levelexp_max").GetComponent<Text>();//军最大经验值
        button__exit = transform.Find("ArmyInfo/button__exit").GetComponent<Button>();//退出军团
        text__contribution_num = transform.Find("RoleInfo/text__contribution_num").GetComponent<Text>();//贡献度
        text__role_official = transform.Find("RoleInfo/text__role_official").GetComponent<Text>();//官衔
        text__exploit_num = transform.Find("RoleInfo/text__exploit_num").GetComponent<Text>();//战功


        // OnClick receives the clicked GameObject, so the handler compares it against the exit
        // button.
        UGUI_EventListener.Get(button__exit.gameObject).onClick = OnClick;

        ArmyEvent_ParentRectransfrom = transform.Find("ArmyEvent/Event/ScrollRect_Army_Event/Grid_Army_Event").GetComponent<RectTransform>();

        m_scrollrect = transform.Find("ArmyEvent/Event/ScrollRect_Army_Event").GetComponent<ScrollRect>();

        go_none = transform.Find("ArmyEvent/None").gameObject;
        go_event = transform.Find("ArmyEvent/Event").gameObject;
    }

    /// <summary>
    /// On the first call, loads "UI_Army_Exit" under this panel's grandparent and opens it with the
    /// same arguments once it loads; later calls reopen the cached instance directly.
    /// </summary>
    public void UiArmyExit_Fuction(params object[] objects)
    {
        if (_uiArmyExit == null)
        {
            SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Army_Exit", this.transform.parent.parent, (GameObject creatarmy) =>
            {
                _uiArmyExit = creatarmy.GetComponent<UI_Army_Exit>();
                _uiArmyExit.OpenWindow(objects);
            }
            ,false);
        }
        else
        {
            _uiArmyExit.OpenWindow(objects);
        }
    }

    /// <summary>
    /// Only deactivates the exit panel, so the next UiArmyExit_Fuction call reuses the same
    /// instance.
    /// </summary>
    public void TryCloseExitPanel()
    {
        if (_uiArmyExit != null)
            _uiArmyExit.gameObject.SetActive(false);
    }
    void OnClick(GameObject go)
    {
        if (go == button__exit.gameObject)
        {
            // A leader cannot leave while other members remain. For example, with ArmyMember 3 and
            // isLeader true, the tip is shown and nothing opens; a leader who is the only member,
            // or any non-leader, goes on to the exit panel.
            if (ClientDateBase.Instance().ArmyData.ArmyMember > 1 && ClientDateBase.Instance().ArmyData.isLeader())//当前军团有两个人
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1058",false,false));
                return;
            }
            else
            {
                UiArmyExit_Fuction(0);
            }
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        ArmyData data = ClientDateBase.Instance().ArmyData;
        UpdatelegionBasicInfo(data);
        UpdateLegionDetailInfo(data);
        UpdateLegionEvent();
    }

    void UpdatelegionBasicInfo(ArmyData data)//军团基本信息
    {
        text__army_name.text = data.ArmyName;
        text__army_leader.text = data.Armychief;
        // Shows the current count over the maximum member count looked up for the army's level,
        // such as "12/30".
        text__member_num.text = string.Format("{0}/{1}", data.ArmyMember, SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyMaxMember(data.ArmyLevel));
    }

    void UpdateLegionDetailInfo(ArmyData data)//军团详细信息
    {
        text__capital_num.text = data.ArmyRich.ToString();
        text__army_level.text = "Lv." + data.ArmyLevel;
        // Fraction of progress toward the next level. For example, ArmyExp 250 against a level-up
        // requirement of 1000 gives 0.25. The float casts keep the integer division from rounding
        // down to 0.
        slider_army_exp.value = (float)data.ArmyExp / (float)SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyLevelUpExp(data.ArmyLevel);
        text__levelexp_current.text = data.ArmyExp.ToString();
        text__levelexp_max.text = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyLevelUpExp(data.ArmyLevel).ToString();
        text__contribution_num.text = data.M_Contribution.ToString();
        text__role_official.text = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyOffcial__Name(data.M_Militaryrank);
        // Exploit is read from the currency data, not from ArmyData.
        text__exploit_num.text = ClientDateBase.Instance().CurrencyData.ArmyHonor.ToString();
    }

    void UpdateLegionEvent()
    {
        // Copies the dictionary values in enumeration order, and that order is what pairs each
        // entry with an existing widget by index.
        List<armyEventData> data = new List<armyEventData>(ClientDateBase.Instance().ArmyData.ArmyEventDateDictionary.Values);


        // Exactly one of the event list and the empty placeholder is visible.
        go_event.gameObject.SetActive(data.Count > 0);
        go_none.gameObject.SetActive(data.Count <= 0);
        // When the counts match, each widget is reopened with the event at the same index and the
        // layout is left as it is.
        if (gameObject__Event__List.Count == data.Count)
        {
            for (int i = 0; i < data.Count; i++)
            {
                gameObject__Event__List[i].GetComponent<UI_Behaviour>().OpenWindow(data[i], true);
            }
        }
        else
        {
            // Only creates widgets for indexes beyond the current list length; existing widgets
            // are not reopened. If the data has fewer entries than the list, the loop does not run
            // and only MakeLayOut follows.
            for (int i = gameObject__Event__List.Count; i < data.Count; i++)
            {
                // Types 3, 4 and 5 share the praise widget, type 1 uses the help widget and type 2
                // the red widget. Any other type adds nothing, which leaves the list shorter than
                // the data.
                switch (data[i].Type)
                {
                    case 4:
                        UI_ArmyEvent_Praise currentObj = SingletonGeneric<ResMan>.Instance.AddUI<UI_ArmyEvent_Praise>("Widget_UI_ArmyEvent_Praise", ArmyEvent_ParentRectransfrom);
                        currentObj.OpenWindow(data[i]);
                        // Gives the widget a reference back to this panel so it can call into it.
                        currentObj.SetArmyMainInfo(this);
                        gameObject__Event__List.Add(currentObj.gameObject);
                        break;
                    case 1:
                        UI_ArmyEvent_Help currentObj1 = SingletonGeneric<ResMan>.Instance.AddUI<UI_ArmyEvent_Help>("Widget_UI_ArmyEvent_Help", ArmyEvent_ParentRectransfrom);
                        currentObj1.OpenWindow(data[i]);
                        currentObj1.SetArmyInfo(this);
                        gameObject__Event__List.Add(currentObj1.gameObject);
                        break;
                    case 3:
                        UI_ArmyEvent_Praise currentObj2 = SingletonGeneric<ResMan>.Instance.AddUI<UI_ArmyEvent_Praise>("Widget_UI_ArmyEvent_Praise", ArmyEvent_ParentRectransfrom);
                        currentObj2.OpenWindow(data[i]);
                        currentObj2.SetArmyMainInfo(this);
                        gameObject__Event__List.Add(currentObj2.gameObject);
                        break;
                    case 2:
                        UI_ArmyEvent_Red currentObj3 = SingletonGeneric<ResMan>.Instance.AddUI<UI_ArmyEvent_Red>("Widget_UI_ArmyEvent_Red", ArmyEvent_ParentRectransfrom);
                        currentObj3.OpenWindow(data[i]);
                        currentObj3.SetArmyMainInfo(this);
                        gameObject__Event__List.Add(currentObj3.gameObject);
                        break;
                    case 5:
                        UI_ArmyEvent_Praise currentObj4 = SingletonGeneric<ResMan>.Instance.AddUI<UI_ArmyEvent_Praise>("Widget_UI_ArmyEvent_Praise", ArmyEvent_ParentRectransfrom);
                        currentObj4.OpenWindow(data[i]);
                        currentObj4.SetArmyMainInfo(this);
                        gameObject__Event__List.Add(currentObj4.gameObject);
                        break;
                }
            }
            // Layout is recomputed only on this path, after new widgets may have been added.
            MakeLayOut();
        }
    }

    /// <summary>
    /// Refresh that skips the name, leader and member count that OnOpenWindow also sets.
    /// </summary>
    public void UpdateInfo()
    {

        ArmyData data = ClientDateBase.Instance().ArmyData;
        UpdateLegionDetailInfo(data);
        UpdateLegionEvent();
    }

    /// <summary>
    /// Destroys every event widget and empties the list, so the next UpdateLegionEvent rebuilds the
    /// list from index 0.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < gameObject__Event__List.Count; i++)
        {
            Destroy(gameObject__Event__List[i]);
        }

        gameObject__Event__List.Clear();
    }

    /// <summary>
    /// Sizes the grid for the row count at 80 units per row against the viewport height, then
    /// scrolls to the bottom, since a vertical normalized position of 0 is the bottom.
    /// </summary>
    void MakeLayOut()
    {
        UI_Behaviour_Helper.SetContentSizeFliter(ArmyEvent_ParentRectransfrom, gameObject__Event__List.Count, 80f, m_scrollrect.GetComponent<RectTransform>().rect.height, true, false);
        m_scrollrect.verticalNormalizedPosition = 0.0f;

        // With no rows, the resize and scroll still apply, but there is nothing to position.
        if (gameObject__Event__List.Count == 0)
            return;

        for (int i = 0; i < gameObject__Event__List.Count; i++)
        {
            // Keeps each row's x and stacks the rows downward from half the grid height. For
            // example, with a grid height of 400, row 0 sits at y 200 and row 2 at 200 - 160 = 40.
            gameObject__Event__List[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(gameObject__Event__List[i].GetComponent<RectTransform>().anchoredPosition.x, ArmyEvent_ParentRectransfrom.rect.height / 2.0f - i * 80.0f);
        }
    }

    /// <summary>
    /// 重置LayOut
    /// </summary>
    public void ResetLayOutWhenTimeOut(GameObject go)
    {
        // Removes and destroys an expired widget. An unknown object only logs an error, but the
        // layout is still recomputed.
        if (gameObject__Event__List.Contains(go))
        {
            Destroy(go);
            gameObject__Event__List.Remove(go);
        }
        else //不正常情况
        {
            Debug.LogError("数据异常");
        }

        MakeLayOut();
    }

    Text Text_Army_Info;
    Text Text_Army_Name;
    Text Text_Army_Leader;
    Text Text_Members_Num;
    Text Text_Capital_Num;
    Text Text_Army_Level;
    Text Text_Button_Exit;
    Text Text_Role_Info;
    Text Text_Role_Contribution;
    Text Text_Role_Official;
    Text Text_Role_Exploit;
    Text Text_Army_Event;

    /// <summary>
    /// Static label texts are located separately from the data fields, which are found in
    /// OnInitWindow.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        Text_Army_Info = transform.Find("ArmyInfo/text__army_Info").GetComponent<Text>();

        Text_Army_Name = transform.Find("ArmyInfo/text__armyName").GetComponent<Text>();

        Text_Army_Leader = transform.Find("ArmyInfo/text__armyLeader").GetComponent<Text>();

        Text_Members_Num = transform.Find("ArmyInfo/text__armyMember").GetComponent<Text>();

        Text_Capital_Num = transform.Find("ArmyInfo/text__armyCapital").GetComponent<Text>();

        Text_Army_Level = transform.Find("ArmyInfo/text__armyLevel").GetComponent<Text>();

        Text_Button_Exit = transform.Find("ArmyInfo/button__exit/text__exit").GetComponent<Text>();

        Text_Role_Info = transform.Find("RoleInfo/text__own_Info").GetComponent<Text>();

        Text_Role_Contribution = transform.Find("RoleInfo/text__ownContribution").GetComponent<Text>();

        Text_Role_Official = transform.Find("RoleInfo/text__ownOfficial").GetComponent<Text>();

        Text_Role_Exploit = transform.Find("RoleInfo/text__ownExploit").GetComponent<Text>();

        Text_Army_Event = transform.Find("ArmyEvent/Event/text__army_Event").GetComponent<Text>();

    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        // Each label gets its text from the language key passed alongside it.
        SetLanguageImage(Text_Army_Info, "ArmyUI1009", false);
        SetLanguageImage(Text_Army_Name, "ArmyUI1004", false);
        SetLanguageImage(Text_Army_Leader, "ArmyUI1013", false);
        SetLanguageImage(Text_Members_Num, "ArmyUI1014", false);
        SetLanguageImage(Text_Capital_Num, "ArmyUI1015", false);
        SetLanguageImage(Text_Army_Level, "ArmyUI1016", false);

        SetLanguageImage(Text_Button_Exit, "ArmyUI1022", false);
        SetLanguageImage(Text_Role_Info, "ArmyUI1018", false);
        SetLanguageImage(Text_Role_Contribution, "ArmyUI1019", false);
        SetLanguageImage(Text_Role_Official, "ArmyUI1020", false);
        SetLanguageImage(Text_Role_Exploit, "ArmyUI1021", false);
        SetLanguageImage(Text_Army_Event, "ArmyUI1038", false);
    }

}
