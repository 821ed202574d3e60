/*
 * Drives the hero rune and gem inlay screen. UI_RuneController holds each slot's state, while
 * _showItemDic holds the slot widgets keyed by position. Child panels and slot items talk to this
 * class through UIEventManager events, which are registered in UI_Awake and removed in
 * UI_OnDestroy. Opening with a hero resets the toggles and the controller and then paints every
 * slot. Selecting a slot shows either the inlay list or that rune's info, by sliding the two
 * panels in and out. Inlay and unload choices go to the server as one message type, and
 * OnSeverCallback applies the reply to the controller and the widgets.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UI_struct;
using UnityEngine;
using UnityEngine.UI;
using zGame.pb;

public class UI_Rune : UI_Behaviour
{
    /// <summary>
    /// Keyed by slot position, starting at 1 in child order under RunePosition.
    /// </summary>
    private Dictionary<int, UI_Rune_ShowItem> _showItemDic = new Dictionary<int, UI_Rune_ShowItem>();
    private UI_Rune_InlayPanel _inlayPanel;
    private UI_Rune_InfoPanel _infoPanel;
    private UI_RuneController _runeController;
    private ToggleGroup _toggleGroup;
    //全局面板关闭 到英雄界面
    private Button button__close;
    private Action closeRunecallback;
    private FightForceIcon _fightForce;

    /// <summary>
    /// Must be called before the window opens, since the tweens and selection handlers dereference
    /// both panels.
    /// </summary>
    public void Set(UI_Rune_InlayPanel inlayPanel, UI_Rune_InfoPanel infoPanel, Action closeRune)
    {
        _infoPanel = infoPanel;
        _inlayPanel = inlayPanel;
        closeRunecallback = closeRune;
    }

    private void OnClick(GameObject go)
    {
        // The close button does nothing unless a callback was given through Set.
        if (go == button__close.gameObject && closeRunecallback != null)
        {
            closeRunecallback();
        }
    }

    #region 生命周期

    //延迟事件监听
    protected override void UI_Awake()
    {
        base.UI_Awake();
        // The listeners are added at Awake rather than on open, so child panels can reach this
        // screen whenever it exists. Each one is removed with the same delegate in UI_OnDestroy.
        UIEventManager.AddListener(UIDefine.Event_UIRUNE_OnPosSelect, PlayerSelectPos);
        UIEventManager.AddListener(UIDefine.Event_UIRUNE_RuneInlay, PlayerRuneInlay);
        UIEventManager.AddListener(UIDefine.Event_UIRUNE_RuneUnLoad, PlayerRuneUnLoad);
        UIEventManager.AddListener(UIDefine.Event_UIRUNE_ReSetToggle, ResetToggle);
        UIEventManager.AddListener(UIDefine.Event_UIRUNE_OpenAllInfo, UpdateAllInfo);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        UIEventManager.RemoveListener(UIDefine.Event_UIRUNE_OnPosSelect, PlayerSelectPos);
        UIEventManager.RemoveListener(UIDefine.Event_UIRUNE_RuneInlay, PlayerRuneInlay);
        UIEventManager.RemoveListener(UIDefine.Event_UIRUNE_RuneUnLoad, PlayerRuneUnLoad);
        UIEventManager.RemoveListener(UIDefine.Event_UIRUNE_ReSetToggle, ResetToggle);
        UIEventManager.RemoveListener(UIDefine.Event_UIRUNE_OpenAllInfo, UpdateAllInfo);
    }

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        button__close = transform.Find("button__close").GetComponent<Button>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        _runeController = new UI_RuneController();
        // Child order sets the position numbers: the first UI_Rune_ShowItem found becomes position
        // 1, the second position 2, and so on.
        UI_Rune_ShowItem[] showItemList = transform.Find("RunePosition").GetComponentsInChildren<UI_Rune_ShowItem>(true);
        _toggleGroup = transform.Find("RunePosition").GetComponent<ToggleGroup>();
        _fightForce = transform.Find("FightingForce").GetOrAddComponent<FightForceIcon>();
        // Clearing first keeps a repeated init from throwing on a duplicate key in Add.
        _showItemDic.Clear();
        for (int i = 0; i < showItemList.Length; i++)
        {
            showItemList[i].InitPostionInfo((i + 1));
            _showItemDic.Add((i + 1), showItemList[i]);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        //英雄信息
        currentHero = objects[0] as C_HeroInFo;
        // Any parameter that is not a C_HeroInFo leaves the screen showing its previous state.
        if (currentHero == null) return;
        // The order matters. currentPos goes back to -1 and every slot goes back to CLOSED before
        // Update_OpenRune reopens and refills the slots.
        ResetToggle(null);
        ResetRuneController();
        Update_OpenRune(currentHero);
    }

    #endregion

    #region  接受事件

    /// <summary>
    /// 重置位置选择
    /// </summary>
    /// <param name="obj"></param>
    private void ResetToggle(object obj)
    {
        if (_toggleGroup != null)
        {
            currentPos = -1;
            //强制取消toggle的选中状态
            _toggleGroup.allowSwitchOff = true;
            _toggleGroup.SetAllTogglesOff();
            _toggleGroup.allowSwitchOff = false;
        }
    }

    private void UpdateAllInfo(object obj)
    {
        UpdateRuneInfo__All(currentHero, true);
    }

    //玩家选择某个位置
    private void PlayerSelectPos(object _obj)
    {
        currentPos = (int)_obj;
        // The value is a rune id (0 or more) when the slot is filled, or a negative state (OPENED
        // -1 or CLOSED -2). Any negative value opens the inlay list. For example, position 3
        // holding -1 opens the gem list, because 3 is below GEMCOUNT.
        int posInfo = _runeController.GetPosInfo(currentPos);
        if (posInfo < 0)
        {
            UpdateRuneInlayList(_runeController.IsGem(currentPos));
        }
        else
        {
            UpdateRuneInfo__Single(posInfo);
        }
    }

    //玩家选择镶嵌某个符文,通知服务器
    private void PlayerRuneInlay(object _obj)
    {
        int runeId = (int)_obj;
        // The target position is whichever slot was selected last. It stays -1 after a reset until
        // a slot is selected.
        SendRequestToSever(false, runeId, currentPos);
    }

    //玩家选择卸载某个符文,通知服务器
    private void PlayerRuneUnLoad(object _obj)
    {
        int runeId = (int)_obj;
        // The payload is either one rune id or the UNLOADALL value -100 sent by the info panel's
        // unload-all button.
        SendRequestToSever(true, runeId, currentPos);
    }

    #endregion

    #region api  按钮请求 数据响应

    /// <summary>
    /// 重置服务器请求数据
    /// </summary>
    private void ResetRuneController()
    {
        _runeController.Reset(_showItemDic.Count);
    }

    /// <summary>
    /// 打开符文界面第一次数据加载
    /// </summary>
    /// <param name="info"></param>
    private void Update_OpenRune(C_HeroInFo info)
    {
        UpdateRunePanel(info);
        UpdateRuneInfo__All(info, false);
        UpdateFightPower(info);
    }

    /// <summary>
    ///  更新整个符文面板
    /// </summary>
    private void UpdateRunePanel(C_HeroInFo info)
    {
        //刷新对应位置上镶嵌的情况
        foreach (var item in info.RunePostionDic)
        {
            if (ContainPos(item.Key))
            {
                // Painted without the effect or a power refresh. Positions with no slot widget are
                // logged by ContainPos and skipped.
                Inlay(item.Value, item.Key, false);
            }
        }
        //把未开放冗余信息清理
        foreach (var item in _showItemDic)
        {
            // Slots with no rune recorded for the hero are open or closed depending on
            // FunctionOpenUtil. Only opened slots are marked in the controller; the others keep
            // the CLOSED value set by Reset.
            if (!info.RunePostionDic.ContainsKey(item.Key))
            {
                bool isOpen = FunctionOpenUtil.CanRunePosOpen(item.Key, info);
                if (!isOpen)
                {
                    item.Value.OpenWindow(UI_RuneController.CLOSED);
                }
                else
                {
                    item.Value.OpenWindow(UI_RuneController.OPENED);
                    _runeController.Open(item.Key);
                }
            }
        }
    }

    /// <summary>
    /// 更新战斗力
    /// </summary>
    /// <param name="info"></param>
    private void UpdateFightPower(C_HeroInFo info)
    {
        _fightForce.SetData(info.HeroRuneDate.calculateEquipPower());
    }

    /// <summary>
    /// 更新单个符文信息
    /// </summary>
    private void UpdateRuneInfo__Single(int runeId)
    {
        TweenRuneInfo(true);
        TweenRuneInlayList(false);
        _infoPanel.OpenWindow(runeId);
    }

    /// <summary>
    /// 更新符文总属性信息
    /// </summary>
    private void UpdateRuneInfo__All(C_HeroInFo info, bool needAnimation)
    {
        if (needAnimation)
        {
            TweenRuneInfo(true);
            TweenRuneInlayList(false);
        }
        _infoPanel.OpenWindow(info);
    }

    /// <summary>
    /// 更新符文镶嵌界面
    /// </summary>
    private void UpdateRuneInlayList(bool isgem, bool isRefresh = false)
    {
        TweenRuneInfo(false);
        TweenRuneInlayList(true);
        // isRefresh is true only when redrawing after a server-confirmed unload.
        _inlayPanel.OpenWindow(isgem, isRefresh);
    }

    /// <summary>
    /// 通过镶嵌的位置 找到显示界面
    /// </summary>
    private bool ContainPos(int pos)
    {
        bool isContain = _showItemDic.ContainsKey(pos);
        if (!isContain)
            Logger.LogError(string.Format(" 不存在符文位置 {0} ", pos));
        return isContain;
    }
    #endregion

    #region   数据操作

    /// <summary>
    /// 镶嵌一个符文  要不要播放镶嵌成功的特效
    /// </summary>
    /// <param name="runeId"></param>
    /// <param name="pos"></param>
    private void Inlay(int runeId, int pos, bool needEffect)
    {
        // The controller is updated even when no widget exists for the position. In that case only
        // the widget update is skipped.
        _runeController.Inlay(runeId, pos);
        if (ContainPos(pos))
        {
            _showItemDic[pos].OpenWindow(runeId);
            // Only server-confirmed inlays pass true. The first paint of an opened screen plays no
            // effect and does not recompute power.
            if (needEffect)
            {
                ShowUiEffect(pos);
                UpdateFightPower(currentHero);
            }
        }
    }

    /// <summary>
    /// 卸载一个符文
    /// </summary>
    /// <param name="pos"></param>
    private void UnLoad(int pos)
    {
        _runeController.UnLoad(pos);
        if (ContainPos(pos))
        {
            // The slot widget drops back to the empty OPENED state.
            _showItemDic[pos].OpenWindow(UI_RuneController.OPENED);
            UpdateFightPower(currentHero);
        }
    }
    #endregion

    #region  表现

    private void TweenRuneInfo(bool isOpen)
    {
        BaseTween(isOpen, _infoPanel.CacheTransform);
    }

    private void TweenRuneInlayList(bool isOpen)
    {
        BaseTween(isOpen, _inlayPanel.CacheTransform);
    }

    private void BaseTween(bool isOpen, RectTransform targetRt)
    {
        // The open position is the origin and the closed position is 285 units to the right.
        Vector2 vector = isOpen ? Vector2.zero : new Vector2(285f, 0);
        // A panel already at its target is left alone, so repeated calls do not restart its slide.
        if (targetRt.anchoredPosition != vector)
        {
            // DOKill stops a slide that is still running without firing its OnComplete. An earlier
            // closing tween therefore cannot hide a panel that is now opening.
            targetRt.DOKill();
            targetRt.gameObject.SetActive(true);
            // The panel is activated before moving so it stays visible while it slides out. It is
            // deactivated only when the closing slide ends.
            targetRt.DOAnchorPos(vector, 0.25f).OnComplete(() => { if (!isOpen) targetRt.gameObject.SetActive(false); });
        }

    }
    #region 动画表现
    /// <summary>
    /// 打开父界面动画 面板自己打开界面操作
    /// </summary>
    /// <param name="callback"></param>
    public void Tween_HeroRuneButton_Open(Action callback)
    {
        CacheGameObject.SetActive(true);
        // The inlay panel is hidden only after the screen's own slide finishes. The callback is
        // optional.
        CacheTransform.DOAnchorPos(Vector2.zero, 0.25f).OnComplete(() =>
        {
            _inlayPanel.CacheGameObject.SetActive(false);
            if (callback != null) callback();
        });
        TweenRuneInfo(true);
        TweenRuneInlayList(false);
    }

    /// <summary>
    /// 关闭动画
    /// </summary>
    /// <returns></returns>
    public GameObject Tween_HeroRune_Close()
    {
        // The whole screen slides 700 units to the left and is deactivated when the slide
        // completes.
        CacheTransform.DOAnchorPos(new Vector2(-700, 0), 0.25f).OnComplete(() =>
        {
            CacheGameObject.SetActive(false);
        });
        TweenRuneInfo(false);
        TweenRuneInlayList(false);
        return null;
    }

    #endregion
    /// <summary>
    /// 显示升级特效
    /// </summary>
    private void ShowUiEffect(int index)
    {
        // The indexer throws for a missing key. The only caller, Inlay, reaches this point after
        // ContainPos succeeds.
        GameObject go = _showItemDic[index].gameObject;
        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_010", Vector3.zero, go, 1);
    }

    #endregion

    #region 请求服务器 以及 响应服务器的回调

    private C_HeroInFo currentHero;
    private int currentPos;

    /// <summary>
    /// 镶嵌符文
    /// </summary>
    /// <param name="runeId"></param>
    private void SendRequestToSever(bool isUnLoad, int runeId, int pos)
    {
        // An inlay is rejected with a tip when the controller finds an inlaid rune of the same
        // type. Unloads skip this check.
        if (!isUnLoad && _runeController.IsSameTypeRune(runeId))
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroRune1002", false, false));
            return;
        }
        int itemSeverID = -1;
        if (!isUnLoad)
        {
            // The bag searched follows currentPos: positions below 17 look in the gem bag, the
            // rest in the rune bag.
            UI_Enum.UIBagTypeEnum bagType = _runeController.IsGem(currentPos)
                ? UI_Enum.UIBagTypeEnum.EqpGem
                : UI_Enum.UIBagTypeEnum.Rune;
            // Unloads keep an itemId of -1, which the reply handler reads as an unload.
            itemSeverID = ClientDateBase.Instance().BagData.GetItemInfoByItemItemId(bagType, runeId).ItemSeverID;
        }
        Msg.CS_HeroRuneInlay msg = new Msg.CS_HeroRuneInlay()
        {
            heroId = currentHero.Id,
            itemId = itemSeverID,
            //如果是ONLY UNLOAD 的请求，发送其实位置的pos    如果是UNLOADALL 的请求 发送-1
            pos = !isUnLoad || runeId != UI_RuneController.UNLOADALL ? pos : -1
        };
        // For example, unload-all sends itemId -1 and pos -1, while a single unload at slot 4
        // sends itemId -1 and pos 4.
        Session.Send(MsgCode.CS_HERO_RUNE_INLAY, msg);
    }

    public void OnSeverCallback(Msg.SC_HeroRuneInlay data)
    {
        // The sound plays for every reply, whatever its kind.
        bool isUnLoad = data.itemId == -1;
        AudioManager.Instance.Play__Sound(MusicEnum.EquipForg, true);
        // This is the unload-all reply. The whole panel is rebuilt from currentHero, and slot 1 is
        // force-selected, which needs position 1 to exist in _showItemDic.
        if (data.itemId == -1 && data.pos == -1)
        {
            ResetRuneController();
            UpdateRunePanel(currentHero);
            UpdateFightPower(currentHero);
            _showItemDic[1].ForceOnSelecet();
            return;
        }
        //卸载一个物品
        if (isUnLoad)
        {
            UnLoad(data.pos);
            UpdateRuneInlayList(_runeController.IsGem(data.pos), true);
        }
        else
        {
            // The new rune id is read from currentHero, so the hero data must already hold the new
            // inlay when this reply arrives. Otherwise only the error is logged.
            int runeId = -1;
            if (currentHero.RunePostionDic.ContainsKey(data.pos))
            {
                runeId = currentHero.RunePostionDic[data.pos];
                Inlay(runeId, data.pos, true);
                // Selection moves on to another OPENED slot of the same kind, gem or rune, as
                // currentPos. If none is left, the new rune's info is shown.
                int nextFreeIndex = _runeController.GetNextFreePosition(currentPos);
                if (nextFreeIndex != -1)
                {
                    _showItemDic[nextFreeIndex].ForceOnSelecet();
                }
                else
                {
                    UpdateRuneInfo__Single(runeId);
                }
            }
            else
            {
                Logger.LogError(string.Format("收到服务器 镶嵌的 位置..{0} 对应数据不存在", data.pos));
            }
        }
    }
    #endregion
}
