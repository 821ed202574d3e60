using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of UI_Friend's list, drawn from its C_FriendInfo: the player's name and level. A tap on
/// the row asks UI_Friend for that player's operation popup (Event_UiFriend_Operate).
/// </summary>
public class UI_Friend_ItemController : HMScrollItem
{
    private Text text__name;
    private Text text__level;

    protected override void OnInit()
    {
        text__name = transform.Find("text__name").GetComponent<Text>();
        text__level = transform.Find("text__level").GetComponent<Text>();
        UGUI_EventListener.Get(gameObject).onClick = OnClick;
    }

    protected override void OnChange()
    {
        C_FriendInfo info = (C_FriendInfo)GetData();
        text__name.text = info.Name;
        text__level.text = "Lv." + info.Level;
    }

    private void OnClick(GameObject go)
    {
        UIEventManager.DispatchEvent(UIDefine.Event_UiFriend_Operate, GetData());
    }
}
