/*
 * Handles one recharge item whose click only shows the Main1011 tip. Its language update maps
 * ChargeCount to a recharge config id and fills the experience text from that config's
 * RechargeNum. It fills the price label from product info once RechargeData is initialised.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//充值单项
public class UI_Recharge_ItemController : UI_Behaviour_Language {
    /// <summary>
    /// Public slot index; values 0 to 5 select config ids 3 to 8.
    /// </summary>
    public int ChargeCount;
    //ui元件
    private Button m_button;
    private int _itemid;
    private int _itemType;
    private Text text__account_num;
    private Image image_FirstDoubleWord;
    private Text text__recharge_exp;
    private int int_account;

    protected override void OnInitWindow()
    {
        //这是这个GameObject上边的Button，可能为空
        m_button = GetComponent<Button>();
        UGUI_EventListener.Get(m_button.gameObject).onClick = OnClick;

    }

    private void OnClick(GameObject go)
    {
        if (go == m_button.gameObject)
        {
            ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language("Main1011"));
            return;
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
    }

    #region 多语言
    //做多语言时需要注册
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__account_num = transform.Find("AccountBg/text__account_num").GetComponent<Text>();
        image_FirstDoubleWord = transform.Find("FirstDouble/FirstDoubleWord").GetComponent<Image>();
        text__recharge_exp = transform.Find("Exp/text__recharge_exp").GetComponent<Text>();
    }
    //需要做多语言修改的的方法
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();


        // Example: ChargeCount 2 gives int_account 5. Values outside 0 to 5 keep the previous
        // int_account, which starts at 0.
        switch (ChargeCount)
        {
            case 0:
                int_account = 3;
                break;
            case 1:
                int_account = 4;
                break;
            case 2:
                int_account = 5;
                break;
            case 3:
                int_account = 6;
                break;
            case 4:
                int_account = 7;
                break;
            case 5:
                int_account = 8;
                break;
        }

        SetLanguageImage(image_FirstDoubleWord, "121017");

        // The "%1" in the Vip1017 text is replaced by the RechargeNum of config int_account.
        text__recharge_exp.text = ResMan.Instance.LoadCSV_Language("Vip1017").Replace("%1", ResMan.Instance.LosdCsv__RechargeInfo(int_account).RechargeNum.ToString());
        // The price label is left unchanged until the recharge data has been initialised.
        if (ClientDateBase.Instance().RechargeData.IsInit)
        {
            text__account_num.text = ClientDateBase.Instance().RechargeData.GetProductInfo(int_account).priceCurrency;
        }
    }
    #endregion

}
