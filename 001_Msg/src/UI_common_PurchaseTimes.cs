/*
 * A confirmation dialog for a purchase. It fills the price and remaining-count text from CSV
 * tables and player data, and it sends a request to the server when the player confirms.
 * OnInitWindow finds the widgets and routes all three buttons to one click handler.
 * OnInitLanguageComponent then reads label texts through the confirm and cancel buttons, so it
 * depends on those buttons being found first. OnOpenWindow sets type to 4 and fills the text, and
 * OnClick uses type to choose which message to send.
 */
using LibCSharp_TeldeviaU3d;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
using Util_TeldeviaLibXNA;

public class UI_common_PurchaseTimes : UI_Behaviour_Language
{
    public UI_common_PurchaseTimes()
        : base()
    {
    }

    // 窗口界面组件
    private Text text__purchase;
    private Text text__times_remainder;
    private Button button__close;
    private Button button__confirm;
    private Button button__cancel;

    // 窗口文本语言组件
    private Text image__Language_TopTitle;
    private Text image__Language_Confirm;
    private Text image__Language_Cancel;
    

    //使用类型：2.斗智购买 3.斗智排位购买 4.购买体力
    private int type = -1;

    /// <summary>
    /// 显示窗口
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        VipLevelInfo vipLevelInfo = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo;
        type = 4;
        SetBuyStrength(vipLevelInfo);

        //添加在UI最上层
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// 设置购买信息
    /// </summary>
    /// <param name="vipLevelInfo"></param>
    private void SetBuyStrength(VipLevelInfo vipLevelInfo)
    {
        UI_struct.Map mapfirstKey = SingletonGeneric<ResMan>.Instance.LoadCSV_PurchasePrice(4); //钻石价格表
        // The price is the factor for the next purchase (the number bought so far plus one), times
        // the table value, divided by 100000. For example, a factor of 200 and a value of 1000
        // give 2. The %2 placeholder takes the table key.
        text__purchase.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1008", false, false).Replace("%1", (SingletonGeneric<ResMan>.Instance.LoadCSV_PurchaseTimes(ClientDateBase.Instance().PlayerInfoData.BuystregthTimes + 1) * mapfirstKey.Value / 100000).ToString()).Replace("%2", mapfirstKey.Key.ToString());  //单价除以10*b列除以10000
        // The remaining count is the VIP level's allowance minus the purchases already made, for
        // example 5 - 3 = 2.
        text__times_remainder.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PurchaseTimes1001", false, false).Replace("%1", ClientDateBase.Instance()._VipData.VipLv.ToString()).Replace("%2", (vipLevelInfo.Purchasespirit - ClientDateBase.Instance().PlayerInfoData.BuystregthTimes).ToString());

        // When the remaining count is zero or below, for example 5 allowed and 5 bought, the
        // confirm button is disabled and OnClick will not send a request.
        if (vipLevelInfo.Purchasespirit - ClientDateBase.Instance().PlayerInfoData.BuystregthTimes <= 0)
        {
            button__confirm.enabled = false;
        }
        else
        {
            button__confirm.enabled = true;
        }
    }

    /// <summary>
    /// 初始化UI组件
    /// </summary>
    protected override void OnInitWindow()
    {
        text__purchase = transform.Find("text__purchase").GetComponent<Text>();
        text__times_remainder = transform.Find("text__times_remainder").GetComponent<Text>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        button__cancel = transform.Find("button__cancel").GetComponent<Button>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnClick;        
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_common_PurchaseTimes>(false, true);
        }
        else if (go == button__confirm.gameObject)
        {
            // If confirm is disabled, the click only deactivates the window's game object rather
            // than closing it through UIManager, and no request is sent.
            if (!button__confirm.enabled)
            {
                CacheGameObject.SetActive(false);
                return;
            }

            switch (type)
            {
                // If type is still at its initial -1, the click logs an error and returns, which
                // leaves the window open and sends nothing.
                case -1:
                    Debug.LogError("数据异常  【UI_common_PurchaseTimes】");
                    return;
                case 2:
                    Session.Send(MsgCode.CS_ARENA_LOCAL_PAY_COUNT, null);
                    break;
                case 3:
                    Session.Send(MsgCode.CS_LADDER_PAY_COUNT, null);
                    break;
                case 4:
                    Session.Send(MsgCode.CS_ROLE_BUY_ENERGY, null);
                    break;
                // Any other type returns without sending a request or closing the window.
                default:
                    return;
            }
            
            // The window is closed and the small loading indicator is shown only after a request
            // has been sent.
            UIManager.Instance.CloseUi<UI_common_PurchaseTimes>(false, true);
            Session.ShowSmallLoading__WhenSendRequestToSever();
        }
        else if (go == button__cancel.gameObject)
        {
            UIManager.Instance.CloseUi<UI_common_PurchaseTimes>(false, true);
        }
    }

    /// <summary>
    /// 初始化语言组件
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        image__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        // Reads the label from inside the button that OnInitWindow found, so OnInitWindow must run
        // before this method.
        image__Language_Confirm = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
        image__Language_Cancel = button__cancel.transform.Find("text__cancel").GetComponent<Text>();
    }

    /// <summary>
    /// 显示语言
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image__Language_TopTitle, "CommonUI1024", false); //购买
        SetLanguageImage(image__Language_Confirm, "CommonUI1025", false);  //确定
        SetLanguageImage(image__Language_Cancel, "CommonUI1026", false);   //取消
    }
}
