/*
 * One equipment slot: shows the icon, the +quality label, a red dot, and the locked/open state of
 * an EquipInFo. A locked slot that the controller says can be opened shows the open image and
 * becomes selectable. Toggling it on sends an open request and queues this slot in
 * HeroData.OpenEquipQueue. EquipItem_SeverCallBack then activates the equip and redraws this slot
 * and the hero panels. A locked slot that cannot be opened shows a button that only displays a
 * tip. Toggling an open slot on opens the equip info panel once "EquipStrength" is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Tools_UIRelated;
using System.Text;
using Msg;

public class UI_Hero_HeroEquipItem : UI_Behaviour
{
    Image image__equip_icon, image__equippromote, image__equip_open;
    Toggle m_toggle;
    Text text__equip_quality;
    Button button__equip_open;
    private Sprite defaultSprite;
    private EquipInFo _eqpInfo;
    UI_Hero _uiHero;
    protected override void OnInitWindow()
    {
        image__equip_icon = this.transform.Find("IconMask/image__equip_icon").GetComponent<Image>();
        image__equippromote = this.transform.Find("image__equippromote").GetComponent<Image>();
        image__equip_open= this.transform.Find("IconMask/image__equip_open").GetComponent<Image>();
        m_toggle = GetComponent<Toggle>();
        button__equip_open = this.transform.Find("button__equip_open").GetComponent<Button>();
        text__equip_quality = transform.Find("image__equip_quality/text__equip_quality").GetComponent< Text>();
        m_toggle.onValueChanged.AddListener(OnToggleValueChanged);
        UGUI_EventListener.Get(button__equip_open.gameObject).onClick = OnClick;
        // Saves the prefab's icon so Reset can restore it after a loaded icon has replaced it.
        defaultSprite = image__equip_icon.sprite;

        // Expects a child named "UI_Hero" under the scene root that carries the UI_Hero component;
        // otherwise this throws.
        _uiHero = base.transform.root.transform.Find(typeof(UI_Hero).Name).GetComponent<UI_Hero>();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // A null or non-EquipInFo argument leaves the slot showing its previous state.
        EquipInFo eqpInfo = objects[0] as EquipInFo;
        if (eqpInfo == null)
            return;
        _eqpInfo = eqpInfo;
        UpdateState(_eqpInfo.IsOpen);
    }
    void UpdateState(bool isOpen)
    {
        // The quality label is shown only for an open slot with Quality above 0.
        text__equip_quality.enabled = isOpen &&  _eqpInfo.Quality>0;
        if (!isOpen)//未开放
        {
            C_HeroInFo targetHeroInfo = _uiHero.CurrentHero;
            bool adjEquipCanOpen = ClientControllerCenter.Instance().ClientControllerHero.GetEquipItemCanOpenController().judgeEquipCanOpen(targetHeroInfo, _eqpInfo);
            // The open image and the tip button are mutually exclusive, and only an openable slot
            // can be toggled.
            image__equip_open.gameObject.SetActive(adjEquipCanOpen);
            button__equip_open.gameObject.SetActive(!adjEquipCanOpen);
            m_toggle.interactable = adjEquipCanOpen;
        }
        else                //开放
        {
            m_toggle.interactable = true;
            button__equip_open.gameObject.SetActive(false);
            image__equip_open.gameObject.SetActive(false);
            if (_eqpInfo.Quality > 0)
            {
                // For example, Quality 5 becomes "+5".
                text__equip_quality.text = new StringBuilder("+").Append(_eqpInfo.Quality).ToString();
            }
            // 异步加载装备图标
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/EquipIcon/" + _eqpInfo.EquipIcon, this.image__equip_icon);

            RefeshPromoteState();

        }
    }
    private void OnToggleValueChanged(bool arg0)
    {
        // Only reacts to the toggle turning on.
        if (!arg0 || _eqpInfo == null)
            return;
        //开放的装备才需要显示信息
        if (_eqpInfo.IsOpen && FunctionOpenUtil.CheckFunctionCanOpen("EquipStrength", true))
        {
            _uiHero.TryOpenEquipInfoPanel(_eqpInfo.Position);
        }

        // Checked separately from the branch above. For a locked but openable slot, this sends the
        // open request, queues this slot with HeroData, and shows the loading indicator while
        // waiting.
        if (ClientControllerCenter.Instance().ClientControllerHero.GetEquipItemCanOpenController().judgeEquipCanOpen(_uiHero.CurrentHero, _eqpInfo))
        {
            CS_HeroEquipOpen pack = new CS_HeroEquipOpen { heroId = _uiHero.CurrentHero.Id, equipId = _eqpInfo.EqpSeverID };
            Session.Send(MsgCode.CS_HERO_EQUIP_OPEN, pack);
            ClientDateBase.Instance().HeroData.OpenEquipQueue.Enqueue(this);
            Session.ShowSmallLoading__WhenSendRequestToSever();
        }

    }
    private void OnClick(GameObject go)
    {
        if (go == button__equip_open.gameObject && button__equip_open.isActiveAndEnabled && _eqpInfo != null)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
            string customErrorTips = ClientControllerCenter.Instance().ClientControllerHero.GetEquipItemCanOpenController().CanTOpenShopTips(_uiHero.CurrentHero, _eqpInfo);
            // "-1" means no tip to show.
            if (customErrorTips!="-1")
            {
                ErrorDialog.ShowTips(customErrorTips);
            }
        }
    }
    public bool ForceToggleOn(EquipInFo eqp)
    {
        // Matches by Position only, so a different EquipInFo object for the same slot also selects
        // it.
        if (_eqpInfo != null && eqp != null && eqp.Position == _eqpInfo.Position)
        {
            UI_Behaviour_Helper.SetToggleOnValueChanged(m_toggle, true);
            return true;
        }
        return false;
    }

    public void Reset()
    {
        // InitWindow runs first so the references exist before they are cleared. Afterwards the
        // slot is blank and not selectable until OpenWindow runs again.
        InitWindow();
        _eqpInfo = null;
        image__equip_icon.sprite = defaultSprite;
        image__equippromote.enabled = false;
        image__equip_open.gameObject.SetActive(false);
        m_toggle.interactable = false;
        button__equip_open.gameObject.SetActive(false);
        this.text__equip_quality.enabled = false;
    }

    /// <summary>
    /// 升级或者强化完成的时候刷新单个装备的红点显示
    /// </summary>
    public void RefeshPromoteState()
    {
        if (_eqpInfo == null)
            return;
        // Has no effect on an empty slot, because of the null check above.
        bool isCanPromote = ClientControllerCenter.Instance().ClientControllerHero.JudgeCanPromote_Equip(_uiHero.CurrentHero, _eqpInfo);
        this.image__equippromote.enabled = isCanPromote;
    }

    public void EquipItem_SeverCallBack()
    {
        if (_eqpInfo == null)
        {
            Debug.LogError("数据异常");
            return;
        }
        // Marks the data as activated, then re-runs OnOpenWindow with it to redraw the slot before
        // the hero info and strengthen button are refreshed.
        _eqpInfo.ActivieEquip();
        OnOpenWindow(_eqpInfo);
        _uiHero.UiHeroHeroInfo.OpenWindow(_uiHero.CurrentHero);
        _uiHero.UiHeroHeroEquip.UpdateAllStrengthBtn();
        // Calls the toggle listeners as if turned on, without changing isOn, so
        // OnToggleValueChanged runs again for the newly opened slot.
        m_toggle.onValueChanged.Invoke(true);
        AudioManager.Instance.Play__Sound(MusicEnum.EquipOpen, true);
        ShowUiEffect();
    }
    /// <summary>
    /// 装备开启完毕显示一个特效
    /// </summary>
    public void ShowUiEffect()
    {
        // Plays only on an open slot whose red dot is currently shown.
        if (_eqpInfo != null && _eqpInfo.IsOpen && image__equippromote.enabled)
        {
            ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_007", Vector3.zero, this.gameObject, 1);
        }
    }
 
}
