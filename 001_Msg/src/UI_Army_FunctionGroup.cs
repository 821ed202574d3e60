/*
 * Works as the button bar of the army panel. All five buttons share one click handler. Depending
 * on the button, the handler opens a sub-window, sends a rank request or opens the shop. The
 * donate, help and official windows are created on their first click through ResMan.AddUI under
 * this bar's parent. They are kept in fields and reopened on later clicks. The armyRed window
 * opens only through OpenArmyRed, and closing the bar hides every sub-window created so far.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_FunctionGroup : UI_Behaviour_Language
{
    private Button button__donate;
    private Button button__check;
    private Button button__help;
    private Button button__red;
    private Button button__shop;

    /// <summary>
    /// Stays null until the donate button is first clicked, so callers of ArmyDonate must handle
    /// null.
    /// </summary>
    private UI_Army_Donate armyDonate;
    public UI_Army_Donate ArmyDonate
    {
        get
        {
            return armyDonate;
        }
    }

    /// <summary>
    /// Null until the help button is first clicked; ArmyHelp exposes it read-only.
    /// </summary>
    private UI_Army_Help armyHelp;
    public UI_Army_Help ArmyHelp
    {
        get
        {
            return armyHelp;
        }
    }

    /// <summary>
    /// Both are created on demand, armyRed by OpenArmyRed and armyOfficial by the check button, and
    /// stay null until then.
    /// </summary>
    private UI_Army_Red armyRed;
    private UI_Army_Official armyOfficial;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        // Child names must match the prefab exactly; a missing child makes Find return null and
        // the GetComponent call throw.
        button__donate = transform.Find("button__donate").GetComponent<Button>();
        button__check = transform.Find("button__check").GetComponent<Button>();
        button__help = transform.Find("button__help").GetComponent<Button>();
        button__red = transform.Find("button__red").GetComponent<Button>();
        button__shop = transform.Find("button__shop").GetComponent<Button>();

        // Every button routes to the same OnClick, which tells them apart by comparing the clicked
        // GameObject; assigning with = replaces any handler already set on that listener.
        UGUI_EventListener.Get(button__donate.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__check.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__help.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__red.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__shop.gameObject).onClick = this.OnClick;
    }

    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        // Unity's bool conversion is false for null or destroyed objects, so sub-windows never
        // created or already destroyed are skipped.
        if (armyDonate)
        {
            armyDonate.CacheGameObject.SetActive(false);
        }

        if (armyHelp)
        {
            armyHelp.CacheGameObject.SetActive(false);
        }

        if (armyRed)
        {
            armyRed.CacheGameObject.SetActive(false);
        }

        if (armyOfficial)
        {
            armyOfficial.CacheGameObject.SetActive(false);
        }
    }

    private void OnClick(GameObject go)
    {
        if (go == button__donate.gameObject)
        {
            // Unity's == also treats a destroyed window as null, so it is recreated; parenting to
            // transform.parent makes it a sibling of this bar rather than a child.
            if (armyDonate == null)
            {
                armyDonate = SingletonGeneric<ResMan>.Instance.AddUI<UI_Army_Donate>("UI_Army_ArmyDonate", transform.parent);
            }
            armyDonate.OpenWindow();
        }
        else if (go == button__help.gameObject)
        {
            if (armyHelp == null)
            {
                // Help data is initialised only when the help window is first created; later
                // clicks reopen the cached window without calling InitArmyHelpInfo again.
                ClientDateBase.Instance().ArmyData.InitArmyHelpInfo();
                armyHelp = SingletonGeneric<ResMan>.Instance.AddUI<UI_Army_Help>("UI_Army_ArmyHelp", transform.parent);
            }
            armyHelp.OpenWindow();
        }
        else if (go == button__check.gameObject)
        {
            if (armyOfficial == null)
            {
                armyOfficial = SingletonGeneric<ResMan>.Instance.AddUI<UI_Army_Official>("UI_Army_ArmyOfficial", transform.parent);
            }
            armyOfficial.OpenWindow();
        }
        else if (go == button__red.gameObject)
        {
            // This button opens no window; it only sends a CS_RANK_INFO request with the army red
            // rank id, and the armyRed window is opened separately through OpenArmyRed.
            Msg.CS_RankInfo info = new Msg.CS_RankInfo();
            info.rankId = Client_Define.Rank__ArmyRedID;
            Session.Send(MsgCode.CS_RANK_INFO, info);
        }
        else if (go == button__shop.gameObject)
        {
            // The ShopTab.Guild value is cast to int and passed to select the shop's opening tab.
            UINewManager.OpenWindowWithEffect<UI_Shop>((int)ShopTab.Guild);
        }
    }

    /// <summary>
    /// Public entry point for the armyRed window, created once under the bar's parent like the
    /// other sub-windows and reused afterwards.
    /// </summary>
    public void OpenArmyRed()
    {
        if (armyRed == null)
        {
            armyRed = SingletonGeneric<ResMan>.Instance.AddUI<UI_Army_Red>("UI_Army_ArmyRed", transform.parent);
        }
        armyRed.OpenWindow();
    }


    #region language

    private Text Text_Button_view;
    private Text Text_Button_Help;
    private Text Text_Button_Red;
    private Text Text_Button_Donate;
    private Text Text_Button_Shop;

    /// <summary>
    /// Requires OnInitWindow to have run first, because the labels are looked up under the button
    /// transforms it assigns.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text_Button_view = button__check.transform.Find("text__check").GetComponent<Text>();
        Text_Button_Help = button__help.transform.Find("text__help").GetComponent<Text>();
        Text_Button_Red = button__red.transform.Find("text__red").GetComponent<Text>();
        Text_Button_Donate = button__donate.transform.Find("text__donate").GetComponent<Text>();
        Text_Button_Shop = button__shop.transform.Find("text__shop").GetComponent<Text>();
    }

    /// <summary>
    /// Each label gets its text from a language key; changing a key here changes only that button's
    /// caption.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Text_Button_view, "ArmyUI1024");
        SetLanguageImage(Text_Button_Help, "ArmyUI1025");
        SetLanguageImage(Text_Button_Red, "ArmyUI1026");
        SetLanguageImage(Text_Button_Donate, "ArmyUI1023");
        SetLanguageImage(Text_Button_Shop, "ArmyUI1012");
    }


    #endregion
}
