/*
 * Drives the in-battle HUD. Awake attaches the item scripts to the serialized slot objects,
 * records the twelve turn-order slot positions, and then looks up every child widget once through
 * init. Battle code then calls the public setters (TurnRefreshUI, SetEnergy, SetSelfIcon, setStar,
 * timeCountDown, setTips) to mirror Battlefield.Instance and Session state. Button clicks all go
 * through one OnClick dispatcher, which sends the speed, trusteeship and escape requests.
 * Session.AUTO_TRUSTEE decides whether the skill bar or the own-hero portrait list is visible, and
 * Session.SpeedState picks the time scale. Close restores normal time and stops the countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Torbedex.Net;

public class UI_Battlefield : MonoBehaviour, IGuideIsUiReady
{
    /// <summary>
    /// Seconds handed to the countdown widget when timeCountDown(true) starts a turn timer.
    /// </summary>
    const float Countdowntime = 20;

    UnityEngine.UI.Button button__escape;//逃跑按钮
    UnityEngine.UI.Button button__talking;//文字对战
    UnityEngine.UI.Button button__speed;//战斗加速
    UnityEngine.UI.Button button__trustee;//自动战斗
    UnityEngine.UI.Button button__camera;//镜头复位

    UnityEngine.UI.Image image__speed_1;
    UnityEngine.UI.Image image__speed_2;

    //英雄头像
    public GameObject Icon3D;

    /// <summary>
    /// Z rotation in degrees applied every frame to the speed and trustee buttons during auto
    /// battle; Rotate1 spins twice as fast and is used when SpeedState is not 0.
    /// </summary>
    private Vector3 Rotate0 = new Vector3(0, 0, -1);
    private Vector3 Rotate1 = new Vector3(0, 0, -2);

    private bool isInit = false;
    public UI_Battlefield_SelfHeroIcon[] SelfHeroIconArray;
    public UI_Battlefield_SkillIcon[] SkillIconArray;
    public UI_Battlefield_Energy[] Energy;

    /// <summary>
    /// Maps a turn-order slot number (1 to 12) to that slot's anchored position as laid out in the
    /// scene. UI_Battlefield_ActionSort reads it to slide portraits between slots, and slot 12 is
    /// where a portrait is parked.
    /// </summary>
    public Dictionary<int, Vector2> sortPositionList = new Dictionary<int, Vector2>();

    GameObject SelfHeroList;
    GameObject SkillToggleList;
    GameObject PlayerName;

    public RectTransform SkillTips;
    UnityEngine.UI.Text text__skill_name;
    UnityEngine.UI.Text text__mana;
    UnityEngine.UI.Text text__skill_type;
    UnityEngine.UI.Text text__skill_des;

    UnityEngine.UI.Text text__trustee;

    UnityEngine.UI.Image image__energy_current_0;
    UnityEngine.UI.Image image__energy_current_1;

    [SerializeField]
    GameObject[] toggleSkillList;
    /// <summary>
    /// AddScript indexes selfHeroList, energyList and actionSortList with fixed counts of 6, 10 and
    /// 12, so these inspector arrays need at least that many entries; every toggleSkillList entry
    /// gets a UI_Battlefield_SkillIcon.
    /// </summary>
    [SerializeField]
    GameObject[] selfHeroList;
    [SerializeField]
    GameObject[] energyList;
    [SerializeField]
    public GameObject[] actionSortList;
    [SerializeField]
    public GameObject currentHero;
    [SerializeField]
    public GameObject[] NameList;
    [SerializeField]
    public GameObject[] Round;

    // 倒计时
    UI_Battlefield_CountDown _UiBattlefieldCountDown;

    /// <summary>
    /// Answers the guide system for the two names registered in Awake: "SkillToggleList" is ready
    /// only when the skill bar object itself is active (it is hidden during auto battle), and any
    /// other name is ready when this component is active and enabled.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        if (name.Equals("SkillToggleList"))
        {
            return SkillToggleList.activeSelf;
        }
        return this.isActiveAndEnabled;
    }

    void Awake()
    {
        // Registered under the class name and under "SkillToggleList" so guide steps can wait on
        // either; OnDestroy removes both entries.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Battlefield).Name, this);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register("SkillToggleList", this);
        // AddScript must run before init, because init collects the SkillIcon, SelfHeroIcon and
        // Energy components that AddScript adds.
        AddScript();
        init();
    }

    void OnDestroy()
    {
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Battlefield).Name);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister("SkillToggleList");
    }

    void AddScript()
    {
        for (int i = 0; i < toggleSkillList.Length; i++)
        {
            toggleSkillList[i].AddComponent<UI_Battlefield_SkillIcon>();
        }
        for (int i = 0; i < 6; i++)
        {
            selfHeroList[i].AddComponent<UI_Battlefield_SelfHeroIcon>();
        }
        for (int i = 0; i < 10; i++)
        {
            energyList[i].AddComponent<UI_Battlefield_Energy>();
        }
        for (int i = 0; i < 12; i++)
        {
            actionSortList[i].AddComponent<UI_Battlefield_ActionSort>();
            // Keys are i + 1, so positions are stored under 1 to 12; Dictionary.Add throws on a
            // repeated key, so this loop can run only once per instance.
            sortPositionList.Add(i + 1, actionSortList[i].GetComponent<RectTransform>().anchoredPosition);
        }
    }

	private void Update()
	{
		// The spin is a fixed angle per frame and is not scaled by Time.deltaTime, so its speed
		// follows the frame rate.
		if (Session.AUTO_TRUSTEE)
		{
			if (Session.SpeedState == 0)
			{
                button__trustee.transform.Rotate(Rotate0);
                button__speed.transform.Rotate(Rotate0);
			}
			else
			{
                button__trustee.transform.Rotate(Rotate1);
                button__speed.transform.Rotate(Rotate1);
			}
		}
	}

	public void init()
    {
        // The guard makes init run once; Awake calls it, but since it is public a caller may reach
        // it first.
        if (isInit)
        {
            return;
        }
        isInit = true;

        button__escape = transform.Find("BattleSetting/button__escape").GetComponent<UnityEngine.UI.Button>();
        button__talking = transform.Find("BattleSetting/button__talking").GetComponent<UnityEngine.UI.Button>();
        button__speed = transform.Find("BattleSetting/button__speed").GetComponent<UnityEngine.UI.Button>();
        button__trustee = transform.Find("BattleSetting/button__trustee").GetComponent<UnityEngine.UI.Button>();
        button__camera = transform.Find("BattleSetting/button__camera").GetComponent<UnityEngine.UI.Button>();

        image__speed_1 = transform.Find("BattleSetting/image__speed_1").GetComponent<Image>();
        image__speed_2 = transform.Find("BattleSetting/image__speed_2").GetComponent<Image>();

        text__trustee = transform.Find("BattleSetting/text__trustee").GetComponent<Text>();

        image__energy_current_0 = transform.Find("Energy/image__energy_current_0").GetComponent<Image>();
        image__energy_current_1 = transform.Find("Energy/image__energy_current_1").GetComponent<Image>();

        // The hero model holder under the 3D icon camera is emptied at setup, and that camera's
        // raw image is set to the BattleField render texture type.
        Icon3D = transform.Find("Icon3D/Camera_3DIcon/HeroModel").gameObject;
        transform.Find("Icon3D/Camera_3DIcon").GetComponent<Tool_RawImage>().SetType(RenderTextureType.BattleField);
        Icon3D.gameObject.RemoveAllChildren();

        // SetTrusteeWord writes to text__trustee, so it must come after that lookup.
        SetTrusteeWord();

        SkillToggleList = transform.Find("SkillToggleList").gameObject;
        SelfHeroList = transform.Find("SelfHeroList").gameObject;
        PlayerName = transform.Find("PlayerName").gameObject;

        _UiBattlefieldCountDown = transform.Find("Round").GetComponent<UI_Battlefield_CountDown>();

        SkillIconArray = transform.Find("SkillToggleList").GetComponentsInChildren<UI_Battlefield_SkillIcon>(true);
        SelfHeroIconArray = transform.Find("SelfHeroList").GetComponentsInChildren<UI_Battlefield_SelfHeroIcon>(true);
        Energy = transform.Find("Energy/Grid_EnergyBg").GetComponentsInChildren<UI_Battlefield_Energy>(true);

        SkillTips = transform.Find("SkillTips").GetComponent<RectTransform>();
        text__skill_name = transform.Find("SkillTips/text__skill_name").GetComponent<Text>();
        text__mana = transform.Find("SkillTips/text__mana").GetComponent<Text>();
        text__skill_type = transform.Find("SkillTips/text__skill_type").GetComponent<Text>();
        text__skill_des = transform.Find("SkillTips/text__skill_des").GetComponent<Text>();

        // Round[0] is hidden when the battle has no star limits; setStar likewise changes Round[1]
        // to Round[4] only when limits exist.
        if (Battlefield.Instance.starLimit.Count == 0)
        {
            Round[0].SetActive(false);
        }

        // All five buttons share OnClick, which tells them apart by comparing the clicked
        // GameObject.
        UGUI_EventListener.Get(button__escape.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__talking.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__speed.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__trustee.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(button__camera.gameObject).onClick = OnClick;
    }

    void OnClick(GameObject go)
    {
        if (go == button__escape.gameObject)
        {
            // Every button except camera reset is gated by FunctionOpenUtil.CheckFunctionCanOpen
            // with its own feature key; when that returns false the click does nothing.
            if (FunctionOpenUtil.CheckFunctionCanOpen("Escape", true))
            {
                request_escape();
            }
        }
        else if (go == button__talking.gameObject)
        {
            if (FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Talking).Name, true))
            {
                UIManager.Instance.OpenUi<UI_Talking>();
            }
        }
        else if (go == button__speed.gameObject)
        {
            if (FunctionOpenUtil.CheckFunctionCanOpen("BattleSetSpeerd", true))
            {
                // The speed toggle flips between 0 and 1. It stores the new value remotely through
                // SendRemoteSets, updates Session locally, and then applies it through
                // SetSpeedState.
                if (Session.SpeedState == 0)
                {
                    Session.SendRemoteSets("SpeedState", "1");
                    Session.SpeedState = 1;
                }
                else
                {
                    Session.SendRemoteSets("SpeedState", "0");
                    Session.SpeedState = 0;
                }
                SetSpeedState();
            }
        }
        else if (go == button__trustee.gameObject)
        {
            if (FunctionOpenUtil.CheckFunctionCanOpen("Trusteeship", true))
            {
                request_trustee_shell();
            }
        }
        else if (go == button__camera.gameObject)
        {
            Tool_FightCameraCtrl.Instance.Reset();
        }
    }

    // 自动战斗请求
    public void request_trustee_shell()
    {
        // At player level 1, the request is dropped on maps 5110101 and 5210101. On 5110102 and
        // 5210102 it is sent only while auto battle is already on, so there it can be switched off
        // but not on. On any other map nothing is sent at level 1, while at every other level each
        // call goes to request_trustee.
        if (ClientDateBase.Instance().PlayerInfoData.Lv == 1)
        {
            if (Battlefield.Instance.data.mapId == 5110101 || Battlefield.Instance.data.mapId == 5210101)
            {
                // 静止
                return;
            }
            else if (Battlefield.Instance.data.mapId == 5110102 || Battlefield.Instance.data.mapId == 5210102)
            {
                if (Session.AUTO_TRUSTEE)
                {
                    request_trustee();
                }
                return;
            }
        }
        else
        {
            request_trustee();
        }
    }

    // ***************************************
    float last_orequest_trustee = 0;
    // 自动战斗
    public void request_trustee()
    {
        // Sends only if more than one second of Time.time has passed. Time.time follows the time
        // scale, so at speed 2 this is about half a real second.
        if (Time.time - last_orequest_trustee > 1.0f)
        {
            Packet msg = new Packet(MsgCode.CS_FIGHT_TRUSTEE);
            Msg.SC_Fight_Auto packet = new Msg.SC_Fight_Auto();
            // Asks for the opposite of the current Session.AUTO_TRUSTEE; the local flag is not
            // changed here.
            packet.state = !Session.AUTO_TRUSTEE;

            msg.WriteProtobuf(packet);
            Session.Send(msg);
            last_orequest_trustee = Time.time;
        }
    }
    // 逃跑
    void request_escape()
    {
        if (Time.time - last_orequest_trustee > 1.0f)
        {
            // If settlement data has already arrived, the queued packets and fight messages are
            // cleared and the settlement runs at once, before the escape message is sent.
            if (Battlefield.Instance.data_fight_balance != null)
            {
                Battlefield.Instance.chanPacket.Clear();
                Battlefield.Instance.chanFightMessage.Clear();
                Battlefield.Instance.fight_balance();
            }
            Packet msg = new Packet(MsgCode.CS_FIGHT_ESCAPE);
            Session.Send(msg);
            last_orequest_trustee = Time.time;
        }
    }
    // 设置加速状态
    public void SetSpeedState()
    {
        // SpeedState 0 means normal speed at time scale 1.3, and any other value runs at 2; the
        // two images show which mode is active.
        bool isNormal = Session.SpeedState == 0;

        Time.timeScale = isNormal ? 1.3f : 2f;
        image__speed_1.gameObject.SetActive(isNormal);
        image__speed_2.gameObject.SetActive(!isNormal);
    }

    public void SetTrusteeButtonState()
    {
        // Player names show only in team battles during auto battle, when the own-hero list
        // replaces the skill bar; TurnRefreshUI(-1) then redraws the HUD without a previous hero
        // to clear.
        PlayerName.SetActive(Battlefield.Instance.isTeam && Session.AUTO_TRUSTEE);
        // 刷新显示
        TurnRefreshUI(-1);

        SetTrusteeWord();
    }

    void SetTrusteeWord()
    {
        if (Session.AUTO_TRUSTEE)
        {
            text__trustee.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1001");
        }
        else
        {
            text__trustee.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleUI1002");
        }
    }

    public void SetEnergy()
    {
        // For mp above 9 (for example 10), the first digit image gets the "0" sprite and the
        // second image is shown, but its sprite is not set here. For 0 to 9 (for example 7), only
        // the first image shows, loaded from "Battle/Mana/7".
        if (Battlefield.Instance.mp > 9)
        {
            image__energy_current_0.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number("Battle/Mana/0");
            image__energy_current_1.gameObject.SetActive(true);
        }
        else
        {
            image__energy_current_1.gameObject.SetActive(false);
            image__energy_current_0.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number("Battle/Mana/" + Battlefield.Instance.mp.ToString());
        }
        // The first mp pips are lit. With ten pips and mp 4, pips 0 to 3 are on; an mp at or above
        // Energy.Length lights every pip.
        for (int i = 0; i < Energy.Length; i++)
        {
            if (i < Battlefield.Instance.mp)
            {
                Energy[i].setEnergy(true);
            }
            else
            {
                Energy[i].setEnergy(false);
            }
        }
    }
    // 刷新UI
    public void TurnRefreshUI(int oldFoid)
    {
        // Called on a turn change with the foId of the hero whose turn ended, or -1 when there is
        // none.
        bool isTrustee = Session.AUTO_TRUSTEE;

        SkillToggleList.SetActive(!isTrustee);
        Icon3D.gameObject.SetActive(!isTrustee);
        SelfHeroList.SetActive(isTrustee);

        // The guide is requested only when the skill bar is visible.
        if (!isTrustee)
        {
            SingletonGeneric<GuideMan>.Instance.RequestGuideSystem();
        }

        if (oldFoid != -1)
        {
            // GetHero must find oldFoid. That hero's action effect and 3D icon are hidden, and
            // ResetIcon(3) clears the attack label on its portrait.
            FightHero hero = Battlefield.Instance.GetHero(oldFoid);
            hero.actionEffect.SetActive(false);
            Battlefield.Instance.all3dIcon[hero.HeroIcon3DName].gameObject.SetActive(false);

            if (hero.selfHeroIcon != null)
            {
                hero.selfHeroIcon.ResetIcon(3);
            }
        }


        // The acting hero is handled in three cases. If the local player owns it, its 3D icon,
        // effect and attack label are shown and the skill bar is interactive. If it is on the
        // strikePlayerID side, the effect and label are shown but the skills are read-only.
        // Otherwise the skills are read-only. With no ActionHero, the skill bar is left as is.
        if (Battlefield.Instance.ActionHero != null && Battlefield.Instance.ActionHero.Info.roleId == SceneSTable.Instance.SelfVO.playerId)
        {
            Battlefield.Instance.all3dIcon[Battlefield.Instance.ActionHero.HeroIcon3DName].gameObject.SetActive(true);
            Battlefield.Instance.ActionHero.actionEffect.SetActive(true);

            if (Battlefield.Instance.ActionHero.selfHeroIcon != null)
            {
                Battlefield.Instance.ActionHero.selfHeroIcon.ResetIcon(2);
            }
            SetSkillIcon(true);
        }
        else if (Battlefield.Instance.ActionHero != null && Battlefield.Instance.ActionHero.Info.side == Battlefield.Instance.strikePlayerID)
        {
            Battlefield.Instance.ActionHero.actionEffect.SetActive(true);

            if (Battlefield.Instance.ActionHero.selfHeroIcon != null)
            {
                Battlefield.Instance.ActionHero.selfHeroIcon.ResetIcon(2);
            }
            SetSkillIcon(false);
        }
        else if (Battlefield.Instance.ActionHero != null)
        {
            SetSkillIcon(false);
        }
    }

    public void SetSelfIcon()
    {
        PlayerName.SetActive(Battlefield.Instance.isTeam && Session.AUTO_TRUSTEE);

        // Solo battles fill portrait slots from 0 in the dictionary's enumeration order, so the
        // dictionary must not hold more heroes than SelfHeroIconArray has slots.
        if (!Battlefield.Instance.isTeam)
        {
            int shellCount = 0; // 因为总山6人，地宫3人
            foreach (var item in Battlefield.Instance.SelfFightHeroListFromIndex.Values)
            {
                SelfHeroIconArray[shellCount].SetIcon(item);
                item.selfHeroIcon = SelfHeroIconArray[shellCount]; // 记录此hero的头像UI对象,用于显示自己英雄的死亡状态、是否在指挥和是否可被指挥
                shellCount++;
            }
        }
        else
        {
            // In team battles slot i shows the hero at index sortList[i]; for example, slot 1
            // shows index 4 and slot 2 shows index 2. Indices missing from the dictionary leave
            // their slot untouched.
            int[] sortList = { 1, 4, 2, 5, 3, 6 };
            for (int i = 0; i < 6; i++)
            {
                if (Battlefield.Instance.SelfFightHeroListFromIndex.ContainsKey(sortList[i]))
                {
                    var fightHero = Battlefield.Instance.SelfFightHeroListFromIndex[sortList[i]];
                    fightHero.selfHeroIcon = SelfHeroIconArray[i];
                    SelfHeroIconArray[i].SetIcon(Battlefield.Instance.SelfFightHeroListFromIndex[sortList[i]]);
                }
            }
            setMemberName();
        }
    }

    public void setMemberName()
    {
        var names = Battlefield.Instance.memberNameList;
        // NameList needs at least memberNameList.Count entries; entries beyond that keep their
        // previous text.
        for (int i = 0; i < names.Count; i++)
        {
            NameList[i].GetComponent<Text>().text = names[i];
        }
    }

    // 设置技能图标
    public void SetSkillIcon(bool isMyturn)
    {
        var fightHero = Battlefield.Instance.ActionHero;

        // Each icon reads fightHero.Info.skill[i], so the acting hero needs at least as many
        // skills as there are icons. On the player's own turn the toggle group cannot be switched
        // off, and the second icon (index 1) is preselected unless battleGuideCheck returns true.
        // Otherwise the icons are reset for display only, and the group may have nothing selected.
        for (int i = 0; i < SkillIconArray.Length; i++)
        {
            int skillId = fightHero.Info.skill[i].skillId;
            if (isMyturn)
            {
                SkillToggleList.GetComponent<ToggleGroup>().allowSwitchOff = false;
                SkillIconArray[i].SetIcon(fightHero, skillId);
                var isGuide = Battlefield.Instance.battleGuideCheck();
                if (i == 1 && !isGuide)
                {
                    SkillIconArray[i].Selected = true;
                }
            }
            else
            {
                SkillToggleList.GetComponent<ToggleGroup>().allowSwitchOff = true;
                SkillIconArray[i].ReSetIcon(fightHero, skillId);
            }
        }
    }

    public void Close()
    {
        // SetSpeedState changes Time.timeScale, so leaving the battle puts it back to 1 before the
        // HUD is hidden and the countdown is stopped.
        Time.timeScale = 1;
        foreach (var item in Battlefield.Instance.member.Values)
        {
            item.NameLabel.gameObject.SetActive(false);
        }
        gameObject.SetActive(false);
        timeCountDown(false);
    }

    public void setTips(int type, int value, Vector2 position, bool open)
    {
        // Opening always moves the panel to position and shows it, but only type 1 fills the text,
        // using value as a skill id. The mana line uses "Battle1011" with %1 replaced by the cost
        // when the cost is above 0, and is blanked otherwise.
        if (open)
        {
            SkillTips.anchoredPosition = position;
            if (type == 1)
            {
                var info = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo(value);
                text__skill_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(info.SkillName);
                text__skill_type.text = UI_Behaviour_Helper.GetSkillTypeDes(info, true);
                if (info.CostMana > 0)
                {
                    text__mana.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Battle1011").Replace("%1", info.CostMana.ToString());
                }
                else
                {
                    text__mana.text = string.Empty;
                }
                text__skill_des.text = UI_Behaviour_Helper.GetSkillDes(info);
            }
            else if(type==2)
            {
            }
            SkillTips.gameObject.SetActive(true);
        }
        else
        {
            SkillTips.gameObject.SetActive(false);
        }
    }

    public void setStar(int round)
    {
        // Each limit the round has passed hides one star and lowers num, with a floor of 1, and
        // the caption shows starLimit[3 - num]. With limits [5, 10, 15] and round 7, only 7 > 5
        // holds, so num is 2 and the caption shows 10. At round 20 all three are passed, so num
        // becomes 1 and the caption shows 15.
        int num = 3;
        if (Battlefield.Instance.starLimit.Count > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                if (round > Battlefield.Instance.starLimit[i])
                {
                    Round[i + 2].SetActive(false);
                    num--;
                }
            }
            num = Mathf.Max(num, 1);
            Round[1].GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Battle1012").Replace("%1", (round).ToString()).Replace("%2", Battlefield.Instance.starLimit[3 - num].ToString());
        }
    }

    public void timeCountDown(bool isCountDown)
    {
        // true starts a fresh Countdowntime run; false stops the timer and resets the display.
        if (isCountDown)
        {
            _UiBattlefieldCountDown.Begin(Countdowntime);
        }
        else
        {
            _UiBattlefieldCountDown.End();
        }
    }
}
