/*
 * OnOpenWindow registers this view with CurrencyData and draws it once; after that CurrencyData
 * calls UpdateCurrency, which redraws every label from PlayerInfoData and CurrencyData;
 * UI_OnDestroy unregisters it.
 */
using DataBaseSpace;
using UnityEngine.UI;

/// <summary>
/// The player's corner of the main screen: name, level, diamonds, silver and energy, redrawn when
/// it opens and whenever a currency changes.
/// </summary>
public class UI_MainView : UI_Behaviour, UI_Interface.ICurrencyObserver
{
    private Text text__role_name;
    private Text text__role_level;
    private Text text__diamond_num;
    private Text text__silver_num;
    private Text text__energy_num;

    protected override void OnInitWindow()
    {
        text__role_name = transform.Find("RoleInfo/text__role_name").GetComponent<Text>();
        text__role_level = transform.Find("RoleInfo/text__role_level").GetComponent<Text>();
        text__diamond_num = transform.Find("RoleInfo/RoleInfoFrame/Diamond/text__diamond_num").GetComponent<Text>();
        text__silver_num = transform.Find("RoleInfo/RoleInfoFrame/Silver/text__silver_num").GetComponent<Text>();
        text__energy_num = transform.Find("RoleInfo/text__energy_num").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Register first, so the first draw is followed by updates; the matching Remove in
        // UI_OnDestroy stops CurrencyData from calling a destroyed view.
        ClientDateBase.Instance().CurrencyData.Add(this);
        UpdateShow();
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientDateBase.Instance().CurrencyData.Remove(this);
    }

    /// <summary>
    /// The changed currency is not checked: any change redraws all five labels, which also
    /// refreshes name and level.
    /// </summary>
    public void UpdateCurrency(CurrencyEnum currencyEnum)
    {
        UpdateShow();
    }

    private void UpdateShow()
    {
        PlayerInfoData player = ClientDateBase.Instance().PlayerInfoData;
        CurrencyData currency = ClientDateBase.Instance().CurrencyData;
        text__role_name.text = player.PlayerName;
        text__role_level.text = "Lv." + player.Lv;
        // Each CurrencyEnum value, cast to int, is the key GetCurrencyTypeValue is read with.
        text__diamond_num.text = currency.GetCurrencyTypeValue((int)CurrencyEnum.Diamond).ToString();
        text__silver_num.text = currency.GetCurrencyTypeValue((int)CurrencyEnum.Sliver).ToString();
        text__energy_num.text = currency.GetCurrencyTypeValue((int)CurrencyEnum.Strength).ToString();
    }
}
