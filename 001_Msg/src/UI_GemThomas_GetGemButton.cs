/*
 * Shows one draw button for one currency. The type passed to OnOpenWindow picks the currency, its
 * icon and the cost label. A click sends that type to the server in a CS_GemThomas request. The
 * owning window turns the raw button on and off through SetButtonEnabled while a draw runs.
 */
using Msg;

using UnityEngine;
using UnityEngine.UI;

public class UI_GemThomas_GetGemButton : UI_Behaviour_Language
{
    Image image__coin_icon;
    Button button__getgem;
    Text text__coin_cost;
    Text Image_Language_getgem;
    Tool_UIButtonController toolUiButtonController__GetGem = new Tool_UIButtonController();

    /// <summary>
    /// 0 means arena honor, any other value means diamonds. It is sent unchanged as the request
    /// type.
    /// </summary>
    int _type = -1;
    protected override void OnInitWindow()
    {
        image__coin_icon = transform.Find("image__coin_icon").GetComponent<Image>();
        button__getgem = transform.Find("button__getgem").GetComponent<Button>();
        text__coin_cost = transform.Find("text__coin_cost").GetComponent<Text>();
        UGUI_EventListener.Get(button__getgem.gameObject).onClick = OnClick;
        toolUiButtonController__GetGem.Register(button__getgem);

    }

    private void OnClick(GameObject go)
    {
        if (go == this.button__getgem.gameObject)
        {
            // Clicks are ignored while the owning window has disabled the button during a draw.
            if (!button__getgem.enabled)
            {
                return;
            }
            CS_GemThomas msg = new CS_GemThomas();
            msg.type = _type;
            Session.Send(MsgCode.CS_GEM_THOMAS, msg);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        _type = (int)objects[0];
        // The currency enum value also names the icon sprite, e.g. "Sprites/Icon/CoinIcon/Icon"
        // followed by that number.
        int coin = _type == 0 ? (int)DataBaseSpace.CurrencyEnum.ArenaHonor : (int)DataBaseSpace.CurrencyEnum.Diamond;

        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + coin, image__coin_icon, null);
        string coinstr = "1:50";
        // Splitting "1:50" on ':' gives "50" as the cost label.
        text__coin_cost.text = coinstr.Split(':')[1];
        // Both cost strings parse to 50. The controller is enabled only when the player holds at
        // least 50 of the chosen currency, e.g. 49 diamonds leaves it disabled.
        toolUiButtonController__GetGem.Set__IsEnable(ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(coin) >= (_type == 0 ? int.Parse("17:50".Split(':')[1]) : int.Parse("1:50".Split(':')[1])));
    }

    public void SetButtonEnabled(bool arg)
    {
        button__getgem.enabled = arg;
    }


    protected override void OnInitLanguageComponent()
    {
        Image_Language_getgem = transform.Find("button__getgem/text__getgem").GetComponent<Text>(); ;
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Image_Language_getgem, "ArenaUI1011", false);
    }
}
