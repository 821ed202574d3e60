/*
 * Runs the daily sign-in page: a scrolling grid with one item per sign-in day, a total-sign text,
 * and the sign request round trip. The items are created once on the first open, and each open
 * refreshes them from WelfareHallInfoDateList. An item click reaches OnSignedButtonClick, which
 * stores that day's info, blocks further sends, sends CS_ACTIVITY_SIGN and hides the shared
 * highlight effect. The SC_ACTIVITY_SIGN reply re-enables sending, refreshes the grid, the text
 * and the hall's promote state, and opens UI_GetItems with the stored day's reward, doubled when
 * the VIP level qualifies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_WelfareHall_Signin : UI_Behaviour_Language
{
    /// <summary>
    /// Set to false while a sign request is waiting for its reply; only MsgCallBack sets it back to
    /// true.
    /// </summary>
    bool _canSent=true;
    private Transform _parentTransform;

    private Text text__signwords;
    C_Welfare_SignInfo _teampinfo = null;
    private UI_WelfareHall _uiWelfareHall;
    //每一行滚动区域几个格子
    private int rowPerCount = 5;

    private List<UI_WelfareHall_Signin_Item> uiWelfareHallSigninItemList = new List<UI_WelfareHall_Signin_Item>();

   

    private float GetScrollRatio()
    {
        int signdedCount = ClientDateBase.Instance().ActivityData.WelfareSignData.TotalSignTimes + 1;

        int totalRow =
            Mathf.CeilToInt(((float)ClientDateBase.Instance().ActivityData.WelfareSignData.WelfareHallInfoDateList.Count / (float)rowPerCount));

        int signdedRows = Mathf.CeilToInt((float)signdedCount / (float)rowPerCount);

        if (signdedRows == totalRow)
        {
            return 0f;
        }
        else if (signdedRows <= 2)
        {
            return 1f;
        }
        else
        {
            int remainRows = signdedRows - 1;
            float freshScrollRatio = (float)remainRows / (float)totalRow;
            float realScrollRatio = (freshScrollRatio <= 0.5f) ? (1f - freshScrollRatio + 0.15f) : (1f - freshScrollRatio - 0.15f);
            return realScrollRatio;
        }
    }
    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
    }
    protected override void OnInitWindow()
    {
        _parentTransform= transform.Find("ScrollRect_reward/Grid_reward");
        text__signwords = transform.Find("text__signwords").GetComponent<Text>();
        // This page must be a direct child of UI_WelfareHall, because each reply refreshes the
        // hall's promote state.
        _uiWelfareHall = transform.parent.GetComponent<UI_WelfareHall>();
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ACTIVITY_SIGN, this);

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
       
        // Items are built only on the first open; later opens reuse them even if the data list has
        // changed size.
        if (uiWelfareHallSigninItemList.Count <= 0) CreatItem();

        UpdateShowData();

        UpdateShowTotalTimes();
        GameUtil.ForceClipping(transform.Find("ScrollRect_reward").gameObject);
    }

    private void CreatItem()
    {
        // Adds one item for each entry in the sign-in data list and gives each a back-reference to
        // this page, which it uses to report clicks.
        for (int i = 0; i < ClientDateBase.Instance().ActivityData.WelfareSignData.WelfareHallInfoDateList.Count; i++)
        {
            var _widget_UI_WelfareHall_SigninItem =
                SingletonGeneric<ResMan>.Instance.AddUI<UI_WelfareHall_Signin_Item>("Widget_UI_WelfareHall_SigninItem",
                    _parentTransform, false);
            _widget_UI_WelfareHall_SigninItem.SetWelfareHallSign(this);
            uiWelfareHallSigninItemList.Add(_widget_UI_WelfareHall_SigninItem);
        }
    }

    private void UpdateShowData()
    {
        // Item i is filled from data entry i, so the data list must have at least as many entries
        // as there are items.
        for (int i = 0; i < uiWelfareHallSigninItemList.Count; i++)
            uiWelfareHallSigninItemList[i].OpenWindow(ClientDateBase.Instance().ActivityData.WelfareSignData.WelfareHallInfoDateList[i]);
    }

    public void OnSignedButtonClick(C_Welfare_SignInfo info)
    {
       
        // Ignores clicks while a request is pending, so at most one sign request is waiting for a
        // reply at a time.
        if (!_canSent)
        {
            return;
        }
        // The clicked day's info is kept until the reply arrives, because MsgCallBack reads its
        // reward and its doubling condition from it.
        _teampinfo = info;
        _canSent = false;
        Msg.CS_ActivitySign csActivitySign = new Msg.CS_ActivitySign();
        csActivitySign.day = 1;
        Session.Send(MsgCode.CS_ACTIVITY_SIGN, csActivitySign);

        Session.ShowSmallLoading__WhenSendRequestToSever();

        if (UI_WelfareHall_Signin_Item.uieffectGameObject != null)
        {
            UI_WelfareHall_Signin_Item.uieffectGameObject.SetActive(false);
        }
    }

    private void UpdateShowTotalTimes()
    {
        text__signwords.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1022")
            .Replace("%1", ClientDateBase.Instance().ActivityData.WelfareSignData.TotalSignTimes.ToString());
    }

    //获得服务器签到信息
    public override void MsgCallBack(Packet pack)
    {
        _canSent = true;
        UpdateShowData();
        UpdateShowTotalTimes();
        _uiWelfareHall.RefreshPromoteState();
        ClientSystem.Instance.GetSystem<System_UIEffect>().ClearCommonEffect();
        // Reward[0] is the item id and Reward[1] is the count.
        int itemid = _teampinfo.Reward[0];
        int itemcount = _teampinfo.Reward[1];
        var cItemInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemid);
        // The count is doubled only when DoubleCondition is not −1 and VipLv is at least
        // DoubleCondition. With a condition of 3, VIP level 4 and a count of 50, the popup shows
        // 100; with −1 it shows 50.
        var _conditioncount = ClientDateBase.Instance()._VipData.VipLv >= _teampinfo.DoubleCondition;
        cItemInfo.Count = !_conditioncount||_teampinfo.DoubleCondition == -1
            ? itemcount
            : itemcount * 2;

        UIManager.Instance.OpenUi<UI_GetItems>(UI_GetItems.Convert(cItemInfo));
        _teampinfo = null;
    }
}
