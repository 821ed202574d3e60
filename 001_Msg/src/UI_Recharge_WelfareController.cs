/*
 * Shows a monthly or lifelong recharge welfare card, chosen by the public _RechargeType. Diamond
 * amounts are read at init from recharge config 1 for month and config 2 for life. Opening fills
 * the description from these amounts and the player's recharge state, and it toggles the receive
 * markers. The language update sets the title and experience text for the same config id, and a
 * server message redraws the card by calling OnOpenWindow again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//充值福利单项
public class UI_Recharge_WelfareController : UI_Behaviour_Language {
	
	
    /// <summary>
    /// Selects the Month or Life branch in both OnOpenWindow and UpdateShowLanguage; any other
    /// value leaves the card unchanged.
    /// </summary>
    public RechargeType _RechargeType;
    //各种button
    private Button m_button;

    private Text text__welfare_des;
    private GameObject image__receive;
    private GameObject image__received;
    /// <summary>
    /// For each config, DailyCoin goes into the _firsttime field and CoinNum into the other field.
    /// </summary>
    private int DiamondGet_month;
    private int DiamondGet_month_firsttime;
    private int DiamondGet_life_firsttime;
    private int DiamondGet_life;

	//额外多出来的
    private Image image__WelfareTitle;
    private Text text__recharge_exp;
    private Text text__received;
    private Text text__receive;
    private int id;
    private string account;

    protected override void OnInitWindow()
    {
        //这是这个GameObject上边的Button，可能为空
        m_button = GetComponent<Button>();
        //介绍文字
        text__welfare_des = transform.Find("text__welfare_des").GetComponent<Text>();
        //可领取(已领取)标记
        image__receive = transform.Find("image__receive").gameObject;
        image__received = transform.Find("image__received").gameObject;
		
		//每个child的button注册监听
        UGUI_EventListener.Get(m_button.gameObject).onClick = OnClick;

        C_RechargeInfo config = null;
        config = ResMan.Instance.LosdCsv__RechargeInfo(1);
        DiamondGet_month_firsttime = config.DailyCoin.Value;
        DiamondGet_month = config.CoinNum.Value;
        config = ResMan.Instance.LosdCsv__RechargeInfo(2);
        DiamondGet_life = config.CoinNum.Value;
        DiamondGet_life_firsttime = config.DailyCoin.Value;
    }
    //没购买。只有可购买
    private void SetRecievedState__NotBought()
    {
        // When nothing is bought, neither marker shows.
        image__receive.SetActive(false);
        image__received.SetActive(false);
    }
    //购买了后的领取ui
    private void SetRecievedState(bool hasrecieved)
    {
        // Example: hasrecieved false shows the receive marker; true shows the received marker.
        image__receive.SetActive(!hasrecieved);
        image__received.SetActive(hasrecieved);
    }

    //响应购买事件
    private void OnClick(GameObject go)
    {
        if (go == m_button.gameObject)
        {

            // Clicking only shows the Main1011 tip.
            ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language("Main1011"));
        }
    }
	//打开界面的时候。
    protected override void OnOpenWindow(params object[] objects)
    {
        switch (_RechargeType)
        {
            case RechargeType.Month:
                // A positive MonthDate counts as bought. The text then gets the days left and the
                // monthly amount, the markers follow MonthAward, and the experience text is
                // hidden.
                if (ClientDateBase.Instance().RechargeData.MonthDate > 0)
                {
                    text__welfare_des.text = ResMan.Instance.LoadCSV_Language("Vip1015").Replace("%1", ClientDateBase.Instance().RechargeData.GetLeftMonthDay().ToString()).Replace("%2", DiamondGet_month.ToString());
                    SetRecievedState(ClientDateBase.Instance().RechargeData.MonthAward);
                    // text__recharge_exp is found in OnInitLanguageComponent, so that method must
                    // have run before this branch.
                    text__recharge_exp.gameObject.SetActive(false);
                }
                else
                {
                    // When not bought, Vip1014 gets both amounts and no marker shows.
                    text__welfare_des.text = ResMan.Instance.LoadCSV_Language("Vip1014").Replace("%1", DiamondGet_month.ToString()).Replace("%2", DiamondGet_month_firsttime.ToString());
                    SetRecievedState__NotBought();
                }
                break;
            case RechargeType.Life:

                // Lifelong follows the same pattern with LifelongAward, but its description is set
                // the same way whether bought or not.
                if (ClientDateBase.Instance().RechargeData.Lifelong)
                {
                    SetRecievedState(ClientDateBase.Instance().RechargeData.LifelongAward);
                    text__recharge_exp.gameObject.SetActive(false);
                }
                else
                {
                    SetRecievedState__NotBought();
                }
                text__welfare_des.text = ResMan.Instance.LoadCSV_Language("Vip1016").Replace("%1", DiamondGet_life.ToString()).Replace("%2", DiamondGet_life_firsttime.ToString());
                break;
            default:
                break;
        }
    }

	//收到服务器发来的数据。刷新界面
    public override void MsgCallBack(Packet pack)
    {
        // Called with no arguments, it redraws from the current recharge data.
        OnOpenWindow();
    }
	
	#region 多语言
    //做多语言时需要注册
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__recharge_exp = transform.Find("Exp/text__recharge_exp").GetComponent<Text>();
        image__WelfareTitle = transform.Find("WelfareTitle").GetComponent<Image>();
        text__receive = image__receive.transform.Find("text__word").GetComponent<Text>();
        text__received = image__received.transform.Find("text__word").GetComponent<Text>();
    }
	//需要做多语言修改的的方法
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Month uses config 1 and title key 121018; Life uses config 2 and 121019. Other types
        // keep the previous account and id.
        switch (_RechargeType)
        {
            case RechargeType.Month:
                account = "121018";
                id = 1;
                break;
            case RechargeType.Life:
                account = "121019";
                id = 2;
                break;
        }

        SetLanguageImage(image__WelfareTitle, account);

        // Uses the same experience text pattern as the recharge items, with the RechargeNum of
        // config id.
        text__recharge_exp.text = ResMan.Instance.LoadCSV_Language("Vip1017").Replace("%1", ResMan.Instance.LosdCsv__RechargeInfo(id).RechargeNum.ToString());
        SetLanguageImage(text__receive, "CommonUI1035");
        SetLanguageImage(text__received, "CommonUI1036");
    }
    #endregion


}
