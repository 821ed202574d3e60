/*
 * Runs the death and resurrection popup: on open it plays the local player's death, shows a cost,
 * starts a 20-second countdown, and enables the revive-now button only if the player holds enough
 * of the currency. Every way out (close, later, revive now, or the countdown running out) hides
 * the window and sends CS_RoleResurgence with the chosen type. The countdown runs through
 * InvokeRepeating of Calculate, and time and isInvoke are shared by Calculate, Close and
 * OnOpenWindow so that the timer starts once and is cancelled on each exit.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;
using ProtoBuf;
using System;

public class UI_Resurrection : UI_Behaviour_Language {

    private GameObject gameObject__Resurrection;
    private Text text__coin_num;
    private Text text__countdown_num;
    private Button button__later ;
    private Button button__rightnow;
    private Button button__close ;
    private int time;
    /// <summary>
    /// Set true by the first Calculate tick; OnOpenWindow checks it so a second repeating call is
    /// not started.
    /// </summary>
    private bool  isInvoke;
    private Tool_UIButtonController tool_Button_Buyrightnow;
    private ToolTextColour tool_text_coin;
    protected override void OnInitWindow()
    {
        gameObject__Resurrection = transform.Find("Resurrection").gameObject;
        text__coin_num = transform.Find("Resurrection/text__coin_num").GetComponent<Text>();
        text__countdown_num = transform.Find("Resurrection/text__countdown_num").GetComponent<Text>();
        button__later = transform.Find("Resurrection/button__later").GetComponent<Button>();
        button__rightnow = transform.Find("Resurrection/button__rightnow").GetComponent<Button>();
        button__close = transform.Find("Resurrection/button__close").GetComponent<Button>();
        // The close button is hidden here, though its click handler is still registered.
        button__close.gameObject.SetActive(false);
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__later.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__rightnow.gameObject).onClick = OnClick;
        tool_Button_Buyrightnow = new Tool_UIButtonController();
        tool_text_coin = new ToolTextColour();
        tool_text_coin.Register(text__coin_num);
        tool_Button_Buyrightnow.Register(button__rightnow);
    }
    void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        { 
            Close();
            SendRequestToSever((int)RoleResurgenceType.RoleResurgence_Later);
        }
        else if (go == button__later.gameObject)
        {
            Close();
            SendRequestToSever((int)RoleResurgenceType.RoleResurgence_Later);
        }
        else if (go == button__rightnow.gameObject)
        {
            // A click does nothing while the button is disabled for lack of currency.
            if (button__rightnow.enabled)
            {
                Close();
                SendRequestToSever((int)RoleResurgenceType.RoleResurgence_Now);
            }
        }
    }
    
    private void Close()
    {
        time = 0;
        CancelInvoke("Calculate");
        isInvoke = false;
        CacheGameObject.SetActive(false);
    }
    
    protected override void OnOpenWindow(params object[] objects)
    {	  
        gameObject__Resurrection.SetActive(true);
        // Splitting "1:50" on ':' gives "1" and "50"; the second part is shown as the cost.
        text__coin_num.text = "1:50".Split(':')[1];
        time = 20;
		if (!isInvoke && time > 0) 
		{
			InvokeRepeating ("Calculate", 0f, 1f);
		}
        Session.Self.PlayDeath();
        // The first part is parsed as the currency type, and its balance must be at least the
        // second part, 50, to enable the button.
        tool_Button_Buyrightnow.Set__IsEnable(ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(int.Parse("1:50".Split(':')[0])) >= int.Parse("1:50".Split(':')[1]));
        // Passes true when the button ended up disabled, so the cost text color reflects that.
        tool_text_coin.changedTextColor(!button__rightnow.enabled);
    }
	private void Calculate()
    {
		isInvoke = true;
		// TotalSeconds equals time here, so time 20 shows as "20".
		TimeSpan time_txt = new TimeSpan(0,0,0,time);
        text__countdown_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1007").Replace("%1", (time_txt.TotalSeconds.ToString()));
		// Starting at 20, ticks show 20 down to 0; the next decrement gives -1, which stops the
		// timer and sends Later automatically.
		time--;
		if(time < 0)
		{
			time = 0;
			CancelInvoke("Calculate");
			isInvoke = false;
            // Hides the window directly; the reset of time, the invoke and isInvoke is done inline
            // above.
            gameObject.SetActive(false);
            SendRequestToSever((int)RoleResurgenceType.RoleResurgence_Later);
		}
    }
    private void SendRequestToSever(int type)
    {
        CS_RoleResurgence final = new CS_RoleResurgence {  type = type };
        // The packet is built by hand and uses the CS_ROLE_DIAMOND_RESURGENCE code for both Now
        // and Later.
        Packet newPacket = new Packet(MsgCode.CS_ROLE_DIAMOND_RESURGENCE);
        newPacket.WriteProtobuf(final);
        Session.Send(newPacket);
    }

    private Text image_Language_ResurrectionTitle;
    private Text image_Language_resurrectionNow;
    private Text image_Language_resureectionLater;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        image_Language_ResurrectionTitle = transform.Find("Resurrection/Title/text__title").GetComponent<Text>();
        image_Language_resurrectionNow = transform.Find("Resurrection/button__rightnow/text__rightnow").GetComponent<Text>();
        image_Language_resureectionLater = transform.Find("Resurrection/button__later/text__later").GetComponent<Text>();
    }
    /// <summary>
    /// The title and button labels use fixed keys that do not depend on how the window was opened.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image_Language_ResurrectionTitle, "ResurrectionUI1001");
        SetLanguageImage(image_Language_resurrectionNow, "ResurrectionUI1003");
        SetLanguageImage(image_Language_resureectionLater, "ResurrectionUI1002");
    }
}
