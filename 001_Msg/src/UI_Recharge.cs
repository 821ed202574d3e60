/*
 * Shows a recharge window that opens every welfare item and redraws them all when an
 * SC_PAY_BUY_SHOP reply arrives. The directopen flag, taken from the first open argument, decides
 * both how the window is shown and how its close button closes it. The flag is cleared on close.
 */
using UnityEngine;
using UnityEngine.UI;

//----------充值
public class UI_Recharge : UI_Behaviour_Language
{
	//钻石，金币购买
    private UI_Recharge_WelfareController[] uirewRechargeWelfareControllers;
    //ui元件
    private Button button__close;
    private UI_Common_VIPRechargeInfo commonVipRechargeInfo;
    /// <summary>
    /// True when opened with no arguments or with true; false when the opener passed false.
    /// </summary>
    private bool directopen;
    //左侧元素
    private Text image__Recharge;

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }

	//第一次打开界面的时候
    protected override void OnInitWindow()
    {
        //不设置是否自动启用
        isAutoEnable = false;
		
		//钻石，金币购买
        uirewRechargeWelfareControllers = transform.Find("Welfare").GetComponentsInChildren<UI_Recharge_WelfareController>(true);
		
		//ui元件
        button__close = transform.Find("button__close").GetComponent<Button>();
        commonVipRechargeInfo = transform.Find("RechargeInfo").GetComponent<UI_Common_VIPRechargeInfo>();
		
		//注册监听
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;


        MsgManager.Instance.AddMsgCallBack(MsgCode.SC_PAY_BUY_SHOP, this);
    }
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            //关闭的时候，只关闭自身
            #region //区分从哪个界面打过来的
            if (directopen)
            {
                // When opened directly, the window is closed through UIManager.
                UIManager.Instance.CloseUi<UI_Recharge>(false, true);
            }
            else
            {
                // When opened from another window, only this window closes.
                CloseWindow(true,true);
            }
            #endregion
        }
    }
    protected override void OnCloseWindow(bool arg = true)
    {
        base.OnCloseWindow(arg);
        // Cleared on every close; the next OnOpenWindow sets it again from its arguments.
        directopen = false;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Moved to the end of its siblings so it draws above them.
        transform.SetAsLastSibling();
        if (objects == null || objects.Length == 0)
        {
            directopen = true;
        }
        else
        {
            directopen = (bool)objects[0];
        }
        UpdateShow(directopen);


    }

    private void UpdateShow(bool directopen)
    {
        for (int i = 0; i < uirewRechargeWelfareControllers.Length; i++)
        {
            uirewRechargeWelfareControllers[i].OpenWindow();
        }
        if (directopen)
        {
            // Direct opens go through the main UI's tween activation.
            Logic_Main.Ui_main.ActiveUI_AfterTween(this);
        }
        else
        {
            // Otherwise the object is activated at once and clicks are re-enabled.
            CacheGameObject.SetActive(true);
            Logic_Main.Ui_main.SetUiCanClick(true);
        }
    }


    public override void MsgCallBack(Packet pack)
    {
        // The refresh keeps the way the window was opened.
        UpdateShow(directopen);
    }
    #region 多语言
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Recharge = transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Recharge, "RechargeUI1001");
    }
    #endregion

}
