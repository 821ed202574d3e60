/*
 * Shows the player's VIP level and progress toward the next one. OnInitWindow looks up the child
 * widgets. Each time the object is enabled, UI_OnEnable calls OpenWindow, and OnOpenWindow
 * refreshes the level sprite, the progress bar and the tip text from the VIP data held by
 * ClientDateBase.
 */
using LibCSharp_TeldeviaU3d;
using UnityEngine;
using UnityEngine.UI;

public class UI_Common_VIPRechargeInfo : UI_Behaviour
{
    public UI_Common_VIPRechargeInfo()
        : base()
    {
    }

    protected Slider slider__recharge;
    protected UnityEngine.UI.Image image__Viplevel_num;
    protected Text text__rechargetips;

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        OpenWindow();
    }

    protected override void OnInitWindow()
    {
        slider__recharge = transform.Find("slider__recharge").GetComponent<Slider>();
        image__Viplevel_num = transform.Find("image__Viplevel_num").GetComponent<UnityEngine.UI.Image>();
        text__rechargetips = transform.Find("text__rechargetips").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // The sprite path ends with the current VIP level number, so level 3 loads
        // "Number/VipLevel_big/3".
        image__Viplevel_num.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Number/VipLevel_big/" + ClientDateBase.Instance()._VipData.VipLv);
        if (ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost != -1)
        {
            text__rechargetips.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1002", false, false).Replace("%1",ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost.ToString()).Replace("%2",(ClientDateBase.Instance()._VipData.VipLv+1).ToString());
            // Progress is accumulated exp divided by the level's cost, so 300 exp against a cost
            // of 1000 gives 0.3.
            slider__recharge.value = (float)ClientDateBase.Instance()._VipData.VipExp / (float)ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.VipCost;
        }
        else
        {
            slider__recharge.value = 1;
            text__rechargetips.enabled = false;
        }
    }
}
