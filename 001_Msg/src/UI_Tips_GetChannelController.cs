/*
 * Shows one way of getting an item as a text line with a "go" button, and passes clicks on that
 * button to the owning UI_Tips along with this entry's index. OnOpenWindow gets a
 * TaskJumpHelperInfo and an index, picks the description text for that index and turns the button
 * on or off. OnClick finds the UI_Tips lazily, looking four levels up the transform hierarchy.
 */
using DataSupport;
using System.Collections.Generic;
using UI_struct;
using UnityEngine.UI;

public class UI_Tips_GetChannelController : UI_Behaviour_Language
{
    private Text text__getchannel;
    private Button button__go;

    private UI_Tips uiTips;
    /// <summary>
    /// Position of this entry in the jump lists; it picks both the description string and the jump
    /// target, and it is passed back to UI_Tips on click.
    /// </summary>
    private int index;
    private Tool_UIButtonController tool_buttoncontroller = new Tool_UIButtonController();

    private Text text__go;

    protected override void OnInitWindow()
    {
        this.text__getchannel = this.transform.Find("text__getchannel").GetComponent<Text>();
        this.button__go = this.transform.Find("button__go").GetComponent<Button>();
        this.tool_buttoncontroller.Register(this.button__go);
        UGUI_EventListener.Get(button__go.gameObject).onClick = OnClick;
    }

    private void OnClick(UnityEngine.GameObject go)
    {
        // Clicks are forwarded only while the Button component is enabled, so a disabled entry
        // does nothing.
        if (go == this.button__go.gameObject && this.button__go.enabled)
        {
            if (uiTips == null)
            {
                // The lookup runs on the first click only and the result is cached. It assumes the
                // UI_Tips component sits exactly four parents above this entry.
                uiTips = this.transform.parent.parent.parent.parent.GetComponent<UI_Tips>();
            }
            uiTips.OnChannelButtonClick(this.index);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a TaskJumpHelperInfo and objects[1] a boxed int; any other types make
        // these casts throw.
        TaskJumpHelperInfo jumphelp = (TaskJumpHelperInfo)objects[0];
        this.index = (int)objects[1];

        List<string> messageList = null;
        // With both lists present, the description set depends on the player's camp: the Key list
        // for camp 0, the Value list otherwise.
        if (jumphelp.JumpUi.Key != null && jumphelp.JumpUi.Value != null)
        {
            messageList = ClientDateBase.Instance().PlayerInfoData.Camp == (int)EnumData.Camp.Persion ? jumphelp.JumpDes.Key : jumphelp.JumpDes.Value;
        }
        else if (jumphelp.JumpUi.Key != null && jumphelp.JumpUi.Value == null)
        {
            messageList = jumphelp.JumpDes.Key;
        }
        // When JumpUi.Key is null, no list is chosen and the label keeps its previous text.
        // Otherwise the index must be a valid position in the chosen list.
        if (messageList != null) this.text__getchannel.text = ResMan.Instance.LoadCSV_Language(messageList[this.index]);

        bool IsCanGo = true;
        // Jump targets 11, 14, 12 and 13 check UI_Ladder, UI_Arena, UI_Shop and UI_Trial
        // respectively, and block the jump when that window is already open. Any other target, or
        // an index past the list, leaves IsCanGo true.
        if (jumphelp.JumpUi.Key != null && jumphelp.JumpUi.Key.Count > 0)
        {
            if (this.index < jumphelp.JumpUi.Key.Count)
            {
                if (jumphelp.JumpUi.Key[this.index] == 11)
                {
                    IsCanGo = !UIManager.Instance.IsUiActivity<UI_Ladder>();
                }
                else if (jumphelp.JumpUi.Key[this.index] == 14)
                {
                    IsCanGo = !UIManager.Instance.IsUiActivity<UI_Arena>();
                }
                else if (jumphelp.JumpUi.Key[this.index] == 12)
                {
                    IsCanGo = !UINewManager.HasWindowOpened<UI_Shop>();
                }
                else if (jumphelp.JumpUi.Key[this.index] == 13)
                {
                    IsCanGo = !UIManager.Instance.IsUiActivity<UI_Trial>();
                }
            }
        }

        // A JumpUItype of -1 disables the button even when the target window is closed.
        bool IsEnable = IsCanGo && (jumphelp.JumpUItype != -1);
        tool_buttoncontroller.Set__IsEnable(IsEnable);
    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // This uses button__go, so it relies on OnInitWindow having already run.
        this.text__go = this.button__go.transform.Find("text__go").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__go, "CommonUI1037");
    }
}
