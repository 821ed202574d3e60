/*
 * Manages the coin-get strip of the VIP window: two entries, silver and diamond, each with a
 * remaining-times label and a red dot. Silver opens the UI_Vip_SliverGet window; diamond either
 * opens the already loaded diamond panel or, when the diamond activity data is not initialized,
 * sends a request whose reply reaches MsgCallBack through the registration made by UI_Vip.
 * _currentRequestPanel records the last entry picked, so a reply opens the diamond panel only if
 * diamond was the last choice. ActivityPanel lets UI_Vip trigger the same paths without the small
 * loading indicator.
 */
using UnityEngine.UI;
using Msg;
using ProtoBuf;
using System;
using UnityEngine;
using DG.Tweening;
public class UI_Vip_CoinGet : UI_Behaviour_Language
{
    private Button button__getsilver;
    private Text text__silver__owntimes;
    private Image image__promptpoint_Sliver;

    private Button button__getdiamond;
    private Text text__diamond__owntimes;
    private Image image__promptpoint_Diamond;

    /// <summary>
    /// Set to true on every OnOpenWindow; ActivityPanel clears it so a programmatic open sends its
    /// request without the small loading indicator.
    /// </summary>
    private bool canshowSmallLoading = true;


    /// <summary>
    /// Loaded on the first diamond reply and kept afterwards; null until then.
    /// </summary>
    private UI_Vip_DiamondGet _DiamondGet;

    private VIPPanel_Enum _currentRequestPanel = VIPPanel_Enum.None;

    protected override void OnInitWindow()
    {
        button__getsilver = transform.Find("button__getsilver").GetComponent<Button>();
        text__silver__owntimes = transform.Find("text__owntimes").GetComponent<Text>();
        image__promptpoint_Sliver = transform.Find("TitleBg_silver/image__promptpoint").GetComponent<Image>();

        button__getdiamond = transform.Find("button__getdiamond").GetComponent<Button>();
        text__diamond__owntimes = transform.Find("text__diamond_owntimes").GetComponent<Text>();
        image__promptpoint_Diamond = transform.Find("TitleBg_diamond/image__promptpoint").GetComponent<Image>();

        UGUI_EventListener.Get(button__getdiamond.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__getsilver.gameObject).onClick = OnClick;
    }
    private Text text__Language_sliver;
    private Text text__Language_diamond;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__Language_sliver = transform.Find("TitleBg_silver/text__silver").GetComponent<Text>();
        text__Language_diamond = transform.Find("TitleBg_diamond/text__diamond").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__Language_sliver, "VIipUI1007", needModify: false);
        SetLanguageImage(text__Language_diamond, "VIipUI1005", needModify: false);
    }

    #region 按钮点击
    private void OnClick(GameObject go)
    {
        if (go == button__getdiamond.gameObject)
        {
            _currentRequestPanel = VIPPanel_Enum.Diamond;
            //钻石界面里数据没有初始化
            if (!ClientDateBase.Instance()._VipData.IsDiamondActivityInit)
            {
                if (canshowSmallLoading)
                {
                    Session.ShowSmallLoading__WhenSendRequestToSever();
                }
                // Sent with no payload; the reply arrives in MsgCallBack.
                Session.Send(MsgCode.CS_VIP_DIAMOND_INFO, null);
            } else
            {
                // Data is already present, so the panel is shown at once without a round trip,
                // using the instance loaded by an earlier reply.
                _DiamondGet.gameObject.SetActive(true);
                _DiamondGet.OpenWindow();
            }
        } else if (go == button__getsilver.gameObject)
        {
            _currentRequestPanel = VIPPanel_Enum.Glod;
            UIManager.Instance.OpenUi<UI_Vip_SliverGet>(false);
        }
    }

    /// <summary>
    /// Values other than Diamond and Glod do nothing beyond clearing the loading flag.
    /// </summary>
    public void ActivityPanel(VIPPanel_Enum _enum)
    {
        canshowSmallLoading = false;
        switch (_enum)
        {
            case VIPPanel_Enum.Diamond:
                OnClick(button__getdiamond.gameObject);
                break;
            case VIPPanel_Enum.Glod:
                OnClick(button__getsilver.gameObject);
                break;
        }
    }
    #endregion

    /// <summary>
    /// Does nothing while the diamond panel has not been loaded yet.
    /// </summary>
    public void Close()
    {
        if (_DiamondGet != null)
        {
            _DiamondGet.gameObject.SetActive(false);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        canshowSmallLoading = true;
        // Both labels use the Vip1003 template, with %1 the remaining diamond times for one and
        // the remaining free money-tree times for the other.
        text__diamond__owntimes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1003", false, false).Replace("%1", ClientDateBase.Instance()._VipData.GetRemainDiamondTimes().ToString());
        text__silver__owntimes.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1003", false, false).Replace("%1", ClientDateBase.Instance()._VipData.GetRemainMoneyTreeFreenTimes().ToString());
        UpdatePromoteState();
    }

    private void UpdatePromoteState()
    {
        image__promptpoint_Sliver.gameObject.SetActive(ClientDateBase.Instance()._VipData.JudgeSliverCanPromote());
        image__promptpoint_Diamond.gameObject.SetActive(ClientDateBase.Instance()._VipData.JudgeDiamondCanPromote());
    }
    private void RecievedSever__DiamondCallBack()
    {
        if (_DiamondGet == null)
        {
            // First reply: loads the panel asynchronously as a sibling under this strip's parent
            // and opens it once created; later replies reuse the stored instance.
            SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Vip_DiamondGet", transform.parent, (creatarmy) =>
            {
                _DiamondGet = creatarmy.GetComponent<UI_Vip_DiamondGet>();
                _DiamondGet.OpenWindow();
            }, false);
        } else
        {

            _DiamondGet.OpenWindow();
        }
    }

    public override void MsgCallBack(Packet pack)
    {
        if (_currentRequestPanel == VIPPanel_Enum.Diamond)
            RecievedSever__DiamondCallBack();

    }
}
