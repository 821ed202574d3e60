/*
 * Equipment panel of the hero screen: a ToggleGroup of slot items found among the children, plus a
 * strengthen-all button. On open it reads UI_Hero.CurrentHero, enables the button from the
 * strengthen check, clears every slot, and fills slots 0–7 with the EquipInFo whose Position is
 * slot + 1. The group's allowSwitchOff flag is flipped by turns. Reset and ResetAllToggle allow
 * all toggles off, to clear the selection when the hero changes. Opening and DisAllowToggleOff
 * forbid it, so one slot stays selected.
 */
using UnityEngine;
using UnityEngine.UI;
using Tools_UIRelated;
using Msg;
public class UI_Hero_HeroEquip : UI_Behaviour_Language
{


    #region 界面组建
    ToggleGroup m_toggleGroup;
    UI_Hero_HeroEquipItem[] heroEquipItemArrary;
    private Button button__strengthen;

    #endregion

    #region 构造函数，在UI_Hero中调用
    UI_Hero uihero;
    public void SetUiHero(UI_Hero _uiHero)
    {
        uihero = _uiHero;
    }
    #endregion
    /// <summary>
    /// Wraps button__strengthen. OnClick sends only while button__strengthen.enabled is true, which
    /// this controller's Set__IsEnable is used to drive.
    /// </summary>
    Tool_UIButtonController btn_allStrengthen = new Tool_UIButtonController();


    #region 重初始化方法
    protected override void OnInitWindow()
    {
        // Includes inactive children. Array order follows the hierarchy, and OnOpenWindow uses
        // each index as Position - 1, so slot objects must be ordered by position.
        heroEquipItemArrary = this.transform.GetComponentsInChildren<UI_Hero_HeroEquipItem>(true);
        m_toggleGroup = this.transform.Find("Equip_group").GetComponent<ToggleGroup>();
        text__language_toptitles = this.transform.Find("Title/text__title").GetComponent<Text>();
        button__strengthen = transform.Find("button__strengthen").GetComponent<Button>();
        btn_allStrengthen.Register(button__strengthen);
        UGUI_EventListener.Get(button__strengthen.gameObject).onClick = OnClick;
    }
    /// <summary>
    /// 强化事件
    /// </summary>
    /// <param name="go"></param>
    private void OnClick(GameObject go)
    {
        if (go == button__strengthen.gameObject && button__strengthen.enabled)
        {
            // Requests strengthening of all equipment for the current hero; the reply is handled
            // elsewhere.
            CS_EquipAllUpgrade pack = new CS_EquipAllUpgrade { heroId = uihero.CurrentHero.Id };
            Session.Send(MsgCode.CS_EQUIP_ALL_UPGRADE, pack);
        }
    }
    #endregion

    #region 重打开函数
    protected override void OnOpenWindow(params object[] objects)
    {
        // Ignores objects and always uses the owning UI_Hero's current hero.
        C_HeroInFo targetHeroInfo = uihero.CurrentHero;

        //部件刷新
        if (targetHeroInfo == null)
        {
            // Leaves the previous slot contents and allowSwitchOff untouched when no hero is
            // selected.
            return;
        }
        //强化状态判断
        bool adjCanPromote = ClientControllerCenter.Instance().ClientControllerHero.GetStrengthenController().JudgeCanPromote(targetHeroInfo);
        btn_allStrengthen.Set__IsEnable(adjCanPromote);

        ResetAllEquipItem();
        if (targetHeroInfo.IsOwned)
        {
            //前面八个每一个道具的状态刷新
            for (int usingEquipItemPos = 0; usingEquipItemPos < 8; usingEquipItemPos++)
            {
                for (int equipItemInfoIndex = 0; equipItemInfoIndex < targetHeroInfo.EquipInfoList.Count; equipItemInfoIndex++)
                {
                    EquipInFo equipItemInfo = targetHeroInfo.EquipInfoList[equipItemInfoIndex];
                    if (equipItemInfo == null)
                        continue;
                    if (equipItemInfo.Position == usingEquipItemPos + 1)
                    {
                        heroEquipItemArrary[usingEquipItemPos].OpenWindow(equipItemInfo);
                        break;
                    }
                }
            }
        }
        m_toggleGroup.allowSwitchOff = false;
    }
    #endregion

    #region 对外的操作方法
    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // InitWindow runs first so the group and slot references exist before they are reset.
        InitWindow();
        ResetAllToggle();
        ResetAllEquipItem();
    }
    /// <summary>
    /// 重置所有的toggle，切换hero的时候调用一次
    /// </summary>
    public void ResetAllToggle()
    {
        // Left true afterwards, so no slot is selected until the next open sets it back to false.
        m_toggleGroup.allowSwitchOff = true;
        m_toggleGroup.SetAllTogglesOff();
    }


    /// <summary>
    /// 从关闭装备打开到专精回来需要设一次这个
    /// </summary>
    public void DisAllowToggleOff()
    {
        m_toggleGroup.allowSwitchOff = false;
    }


    /// <summary>
    /// 在刷新装备界面的时候
    /// </summary>
    /// <param name="info"></param>
    public void ForceToggleOn(EquipInFo info)
    {
        // Stops at the first slot whose Position matches info.
        for (int i = 0; i < heroEquipItemArrary.Length; i++)
        {
            if (heroEquipItemArrary[i].ForceToggleOn(info))
            {
                break;
            }
        }
    }

    private void ResetAllEquipItem()
    {
        for (int i = 0; i < heroEquipItemArrary.Length; i++)
        {
            heroEquipItemArrary[i].Reset();
        }
    }
    /// <summary>
    /// 显示打开动画
    /// </summary>
    public void ShowUiEffectAllEquip()
    {
        // Slot effects are decided before the red dots are refreshed below, so ShowUiEffect sees
        // each dot as it was before this call.
        AudioManager.Instance.Play__Sound(MusicEnum.EquipOpen, false);
        for (int i = 0; i < heroEquipItemArrary.Length; i++)
        {
            heroEquipItemArrary[i].ShowUiEffect();
        }
        UpdateItemPromoteState();

    }

    /// <summary>
    /// 单个装备强化或者升阶的时候刷新所有的装备红点(刷新强化总花费)
    /// </summary>
    public void UpdateItemPromoteState()
    {
        for (int i = 0; i < heroEquipItemArrary.Length; i++)
        {
            heroEquipItemArrary[i].RefeshPromoteState();
        }
        // The strengthen-all state is refreshed along with the dots, since strengthening one item
        // can change whether all can be strengthened.
        UpdateAllStrengthBtn();
    }

    /// <summary>
    /// 刷新是否显示强化按钮
    /// </summary>
    public void UpdateAllStrengthBtn()
    {
        // Does nothing when no hero is selected, keeping the last enabled state.
        C_HeroInFo targetHeroInfo = uihero.CurrentHero;
        if (targetHeroInfo != null)
        {
            bool adjCanPromote = ClientControllerCenter.Instance().ClientControllerHero.GetStrengthenController().JudgeCanPromote(targetHeroInfo);
            btn_allStrengthen.Set__IsEnable(adjCanPromote);
        }
    }

    #region Language Coding
    private Text text__language_toptitles;
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        text__language_toptitles.text = ResMan.Instance.LoadCSV_Language("HeroUI1028");
    }
    #endregion

    #endregion
}
