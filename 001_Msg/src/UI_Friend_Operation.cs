using Msg;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for one row of the friend list, opened with its C_FriendInfo: chat with the player, or,
/// on the add-friend tab, ask to be their friend. Either action hides the popup.
/// </summary>
public class UI_Friend_Operation : UI_Behaviour_Language
{
    private Button button__talk;
    private Button button__addfriend;
    private C_FriendInfo _cacheFriendInfo;

    protected override void OnInitWindow()
    {
        button__talk = transform.Find("Relation/button__talk").GetComponent<Button>();
        button__addfriend = transform.Find("Relation/button__addfriend").GetComponent<Button>();
        UGUI_EventListener.Get(button__talk.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__addfriend.gameObject).onClick = OnClick;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be the friend row's C_FriendInfo.
        _cacheFriendInfo = (C_FriendInfo)objects[0];
        button__addfriend.gameObject.SetActive(UI_Friend.CurrentFriendToggleEnum == FriendToggle_Enum.AddFriend);
    }

    private void OnClick(GameObject go)
    {
        if (go == button__talk.gameObject)
        {
            UIManager.Instance.OpenUi<UI_Talking>(_cacheFriendInfo.RoleId, _cacheFriendInfo.Name);
        }
        else if (go == button__addfriend.gameObject)
        {
            CS_AddFriendNotfy p = new CS_AddFriendNotfy();
            p.roleId = _cacheFriendInfo.RoleId;
            Session.Send(MsgCode.CS_ADD_FIREND, p);
            ErrorDialog.ShowTips_Language("FriendUI1020");
        }
        CacheGameObject.SetActive(false);
    }
}
