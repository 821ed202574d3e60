/*
 * Runs the victory settlement screen. OnOpenWindow takes an S_Fight_Balance and uses the fight
 * source to choose the PVP or PVE panel. It records stars for story fights, decides whether to
 * show an upgrade panel or a card reward, and writes the result into ClientDateBase. A chain of
 * tween callbacks then plays in order: the decoration scales up, the effect and horn pulses play
 * with the star pop (or a 1 s delay), and the decoration moves. After that comes either the
 * upgrade panel, which waits for a click, or the card reward. UpdateShow fills the rewards last
 * and is the only place that allows exit. Clicks on Mask, whether real or simulated by autoplay or
 * the secret-scene timer, leave only once canQuite is set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Msg;
using System.Collections.Generic;

public class UI_Battlefield_Settle_Win : UI_Behaviour_Language,IGuideIsUiReady
{
    /// <summary>
    /// 装饰放大时间
    /// </summary>
    const float scaleDecorationTime = 0.5f;

    /// <summary>
    /// 装饰移动时间
    /// </summary>
    const float moveDecorationTime = 0.3f;

    /// <summary>
    /// 升级缩放时间
    /// </summary>
    const float scaleUpgradeTime = 0.3f;

    /// <summary>
    /// 角标时间
    /// </summary>
    const float perHornTime = 0.25f;

    /// <summary>
    /// 经验数字文本
    /// </summary>
    Text text__exp_num;

    /// <summary>
    /// 银币数字文本
    /// </summary>
    Text text__silver_num;

    /// <summary>
    /// 金币数字文本
    /// </summary>
    Text text__coin_num;

    /// <summary>
    /// 文本__天梯分数变化
    /// </summary>
    Text text__score_change;

    /// <summary>
    /// 金币图标
    /// </summary>
    Image image__coin_icon;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    Button button__close;

    /// <summary>
    /// 胜利描述
    /// </summary>
    GameObject victory_des;

    /// <summary>
    /// 升级描述
    /// </summary>
    GameObject Upgrade_des;

    /// <summary>
    /// PVE显示版本
    /// </summary>
    GameObject PVEPanel;

    /// <summary>
    /// Pvp显示版本
    /// </summary>
    GameObject PVPPanel;

    /// <summary>
    /// 退出描述
    /// </summary>
    GameObject leave_des;

    /// <summary>
    /// 装饰区
    /// </summary>
    RectTransform decorationTrans;

    /// <summary>
    /// 角标左
    /// </summary>
    RectTransform hornLeftTrans;

    /// <summary>
    /// 角标右
    /// </summary>
    RectTransform hornRightTrans;

    /// <summary>
    /// 升级特效区
    /// </summary>
    RectTransform upgradeTrans;
    /// <summary>
    /// The anchored position the decoration slides to in TweenDecorationMove; the Vector2 converts
    /// to a Vector3 with z = 0.
    /// </summary>
    Vector3 decorationTargetPosition = new Vector2(0, -300);

    /// <summary>
    /// 战斗星级界面
    /// </summary>
    private StarIcon starIcon;

    /// <summary>
    /// 英雄经验区队列
    /// </summary>
    UI_Battlefield_Settle_Hero[] HeroArrary;

    /// <summary>
    /// 物品区队列
    /// </summary>
    UI_Battlefield_Settle_Item[] ItemArrary;

    /// <summary>
    /// 卡牌界面
    /// </summary>
    UI_Battlefield_Settle_Card battleCard;

    /// <summary>
    /// 升级特效界面
    /// </summary>
    UI_Upgrade uiUpgrade;

    /// <summary>
    /// 是否可以退出
    /// </summary>
    bool canQuite;

    /// <summary>
    /// 是否有升级界面
    /// </summary>
    bool CanOpenUpgrade;

    /// <summary>
    /// 能否检测点击
    /// </summary>
    bool canDetect;

    /// <summary>
    /// 能否显示卡牌界面
    /// </summary>
    bool canShowCard;

    /// <summary>
    /// 是否是PVP版本下面的显示
    /// </summary>
    bool isShowPvp;

    /// <summary>
    /// 是否是密境关卡
    /// </summary>
    bool isSecretField;

    /// <summary>
    /// 战后数据
    /// </summary>
    Msg.S_Fight_Balance data;

    /// <summary>
    /// Language-dependent widgets, bound in OnInitLanguageComponent and filled in
    /// UpdateShowLanguage.
    /// </summary>
    Text text__ScoreWords;
    Image image__win_word;
    Image image__title;
    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }
    /// <summary>
    /// The guide system asks through this whether the settlement UI is ready; it counts as ready
    /// whenever the window's object is active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // The key is the class name; UnRegister in UI_OnDestroy must use the same key.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Battlefield_Settle_Win).Name, this);
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Battlefield_Settle_Win).Name);
    }
    protected override void OnInitWindow()
    {
        // Transform.Find returns null for a missing child, so a renamed node makes the .gameObject
        // or GetComponent call that follows throw.
        PVEPanel = transform.Find("Reward").gameObject;
        PVPPanel = transform.Find("Reward_pvp").gameObject;

        victory_des = transform.Find("Decoration/image__win_word").gameObject;
        Upgrade_des = transform.Find("Decoration/image__title").gameObject;


        // These PVP coin-row widgets are bound once here; the coin icon is bound again in
        // InitUiComponentByFightSource.
        text__coin_num = PVPPanel.transform.Find("CoinReward/text__coin_num").GetComponent<Text>();
        image__coin_icon = PVPPanel.transform.Find("CoinReward/image__coin_icon").GetComponent<Image>();
        text__score_change = PVPPanel.transform.Find("CoinReward/text__score_change").GetComponent<Text>();


        // GetOrAddComponent makes sure a StarIcon exists even if the prefab lacks one.
        starIcon = transform.Find("Decoration/Stars").GetOrAddComponent<StarIcon>();
        battleCard = transform.Find("Card").GetComponent<UI_Battlefield_Settle_Card>();
        decorationTrans = transform.Find("Decoration").GetComponent<RectTransform>();
        hornLeftTrans = transform.Find("Decoration/Horn_left").GetComponent<RectTransform>();
        hornRightTrans = transform.Find("Decoration/Horn_right").GetComponent<RectTransform>();
        upgradeTrans = transform.Find("Decoration/UpgradeMask/Upgrade").GetComponent<RectTransform>();
        button__close = transform.Find("Mask").GetComponent<Button>();
        // This is the same node as upgradeTrans: UI_Upgrade fills it and upgradeTrans moves it.
        uiUpgrade = transform.Find("Decoration/UpgradeMask/Upgrade").GetOrAddComponent<UI_Upgrade>();
        leave_des = transform.Find("text__leave_des").gameObject;
        // Mask clicks serve two purposes: they dismiss the upgrade panel and they leave the
        // screen.
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnButtonClick;
        // Moving Stars to the last sibling draws it above the other Decoration children.
        starIcon.transform.SetAsLastSibling();
    }



    protected override void OnOpenWindow(params object[] objects)
    {
        // Autoplay sends a single simulated click after 6 s. If canQuite is still false then, the
        // click exits nothing and is not repeated.
        if (AuToPlay_Manager.IsAutoPlay)
        {
            DelayHelper.DelayDo(6, () =>
            {
                OnButtonClick(button__close.gameObject);
            });
        }

        // objects[0] must be an S_Fight_Balance, or the cast throws.
        data = (S_Fight_Balance)objects[0];
        // The window is reused, so the panels and the exit flag are reset on every open before the
        // new result is laid out.
        canQuite = false;
        PVEPanel.SetActive(false);
        PVPPanel.SetActive(false);
        leave_des.SetActive(false);
        Upgrade_des.SetActive(false);
        victory_des.SetActive(true);
        // Besides picking the layout, this sets isSecretField and the scene-transfer state.
        // SetPveShow and SetPvpShow read both later, and InitUiComponentByFightSource relies on
        // the returned layout.
        isShowPvp = AnalysisFightSource(data.fightSource);

        DataBaseSpace.StoryData date = ClientDateBase.Instance().StoryData;
        bool isNormalFight = false;
        isNormalFight = date.CheckIsInFight();
        // Only normal story fights record stars and decide the card reward. canShowCard is
        // assigned only in this if/else.
        if (isNormalFight)
        {
            date.UpdateDataAfterFightWin(data.star);
            canShowCard = date.CheckNormalCardTotalTimes() > 0 || date.CheckVipCardCanReward();
        }
        else
        {
            canShowCard = false;
        }
        starIcon.Reset();
        starIcon.gameObject.SetActive(isNormalFight);
        // Upgrade is shown only when the server level is positive, differs from the cached level
        // and the role-exp row that UI_Upgrade reads for it (the level below) has a UI id. Keep this
        // above the data updates below so the comparison uses the level cached before this result is applied.
        CanOpenUpgrade = data.roleLv > 0 && ClientDateBase.Instance().PlayerInfoData.Lv != data.roleLv && SingletonGeneric<ResMan>.Instance.LoadCSVRow_RoleExp(data.roleLv - 1).UIid != null;
        InitUiComponentByFightSource(isShowPvp);

        // These updates run after CanOpenUpgrade is computed, so the level comparison sees the
        // cached level from before this fight.
        ClientDateBase.Instance().BagData.UpdateBagData(data.item);
        ClientDateBase.Instance().HeroData.UpdataHeroInfo__ExpAndLevel(data.heroInfo);
        ClientDateBase.Instance().PlayerInfoData.Update(data);
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(data.currency);

        // Story fights pass true here so the stars pop; other fights wait 1 s instead.
        BeginAnimation(isNormalFight);

        // 密境直接关闭ui
        if (ClientDateBase.Instance().SceneTable.IsSecretScene)
        {
            // Secret scenes close themselves after 4 s even without a click.
            StartCoroutine(CO_AutoCloseWindow());
        }
    }

    /// <summary>
    /// Sends one simulated close click after 4 s; it leaves only if UpdateShow has already set
    /// canQuite.
    /// </summary>
    private IEnumerator CO_AutoCloseWindow()
    {
        yield return new WaitForSeconds(4);
        OnButtonClick(button__close.gameObject);
    }

    /// <summary>
    /// Maps the server fight-source code to a scene-transfer state and returns whether the PVP
    /// layout is used. Codes 0 to 4 and any unlisted code return true; 5, 50, 51 and 52 return
    /// false. For example, 3 gives Arena and true, and 51 gives TowerBattle and false after raising
    /// the tower count by one.
    /// </summary>
    private bool AnalysisFightSource(int type)
    {
        UI_Enum.ScenceTransferStateEnum scenceTransferStateEnum = ClientDateBase.Instance().ScenceTransferStateScenceEnum;
        // Code 50 marks a secret field; SetPveShow passes this flag when it fetches the team list.
        isSecretField = type == 50;
        switch (type)
        {
            case 3:
                scenceTransferStateEnum = UI_Enum.ScenceTransferStateEnum.Arena;
                break;
            case 4:
                scenceTransferStateEnum = UI_Enum.ScenceTransferStateEnum.Ladder;
                break;
            case 2:
                scenceTransferStateEnum = UI_Enum.ScenceTransferStateEnum.BATTLE;
                break;
            case 1:
                scenceTransferStateEnum = UI_Enum.ScenceTransferStateEnum.FORCE_PVP;
                break;
            case 0:
                scenceTransferStateEnum = UI_Enum.ScenceTransferStateEnum.PVP;
                break;
            case 51:
                scenceTransferStateEnum = UI_Enum.ScenceTransferStateEnum.TowerBattle;
                ClientDateBase.Instance().TrialData.UpdateTowerCount(ClientDateBase.Instance().TrialData.ShinTowerCount + 1);
                break;
            case 52:
                break;
            case 5:
                break;
            case 50:
                break;
            default:
                break;
        }
        // Unlisted codes and codes 5, 50 and 52 write back the state that was already stored.
        ClientDateBase.Instance().ScenceTransferStateScenceEnum = scenceTransferStateEnum;
        return type != 52 && type != 5 && type != 50 && type != 51;
    }

    /// <summary>
    /// 通过战斗来源进行UI组件初始化
    /// </summary>
    /// <param name="isPvp">判断是否还是Pvp的</param>
    private void InitUiComponentByFightSource(bool isPvp)
    {
        // Binds the exp text, hero slots and item slots from the chosen panel. text__silver_num is
        // bound only on the PVE path, and SetPveShow writes to it.
        GameObject go = null;
        if (isPvp)
        {
            go = PVPPanel;
            image__coin_icon = PVPPanel.transform.Find("CoinReward/image__coin_icon").GetComponent<Image>();
        }
        else
        {
            go = PVEPanel;
            text__silver_num = go.transform.Find("CoinReward/text__silver_num").GetComponent<Text>();
        }
        text__exp_num = go.transform.Find("CoinReward/text__exp_num").GetComponent<Text>();
        // The true argument includes inactive slots, so every slot in the hierarchy is found; the
        // array length caps how many heroes and items can be shown.
        HeroArrary = go.transform.Find("HeroExp").GetComponentsInChildren<UI_Battlefield_Settle_Hero>(true);
        ItemArrary = go.transform.Find("ItemReward/Items").GetComponentsInChildren<UI_Battlefield_Settle_Item>(true);
    }

    /// <summary>
    /// 开始执行动画
    /// </summary>
    /// <param name="canShowStar"></param>
    private void BeginAnimation(bool canShowStar)
    {
        // Starts the sequence; each later step begins only in the completion callback of the step
        // before it.
        TweenDecorationScale(() =>
        {
            EnableUiEffect();
            TweenhornScale();
            if (canShowStar)
            {
                // MoveDecoration runs once the star tween reports completion.
                TweenStarPop(data.star, MoveDecoration);
            }
            else
            {
                DelayHelper.DelayDo(1, MoveDecoration);
            }
        });
    }

    /// <summary>
    /// 挪动装饰
    /// </summary>
    private void MoveDecoration()
    {
        // When the move finishes, the flow branches: an upgrade shows first, and TryCardReward
        // runs only when the upgrade panel is dismissed.
        TweenDecorationMove(() =>
        {
            if (CanOpenUpgrade)
            {
                ShowUpgrade();
            }
            else
            {
                TryCardReward();
            }
        });
    }

    /// <summary>
    /// 显示升级界面
    /// </summary>
    private void ShowUpgrade()
    {
        // Swaps the victory art for the upgrade title; OnButtonClick swaps them back.
        victory_des.SetActive(false);
        starIcon.gameObject.SetActive(false);
        Upgrade_des.SetActive(true);
        uiUpgrade.OpenWindow();
        TweenUpgrade();
    }

    /// <summary>
    /// 尝试打开卡牌奖励界面
    /// </summary>
    private void TryCardReward()
    {
        // The card window's callback always shows the PVE layout, whatever isShowPvp holds.
        if (canShowCard)
        {
            Action callback = () =>
            {
                UpdateShow(false, data);
            };
            battleCard.OpenWindow(callback);
        }
        else
        {
            // With no card, rewards show at once, so canQuite becomes true within the same call.
            UpdateShow(isShowPvp, data);
        }
    }

    /// <summary>
    /// 激活相应的UI界面
    /// </summary>
    private void EnableUiEffect()
    {
        var panel = UIManager.Instance.GetUiEffectcanvas(typeof(UI_Battlefield_Settle_Win).Name).gameObject;
        // The effect is parented to the canvas found under this class's name, at local offset (0,
        // 132, 0).
        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_001", new Vector3(0, 132, 0), panel, -1);
    }

    /// <summary>
    /// 装饰放大的动画
    /// </summary>
    /// <param name="callback"></param>
    private void TweenDecorationScale(Action callback)
    {
        // Scales the decoration to 1.3 over 0.5 s, then runs the callback.
        decorationTrans.DOScale(1.3f, scaleDecorationTime).OnComplete(() =>
        {
            if (callback != null) callback();
        });
    }

    /// <summary>
    /// 装饰移动的动画
    /// </summary>
    /// <param name="callback"></param>
    private void TweenDecorationMove(Action callback)
    {
        // The shrink to 0.9 and the move run in parallel for the same 0.3 s; only the move's
        // completion fires the callback.
        decorationTrans.DOScale(0.9f, moveDecorationTime);
        decorationTrans.DOAnchorPos(decorationTargetPosition, moveDecorationTime).OnComplete(() =>
        {
            if (callback != null) callback();
        });
    }

    /// <summary>
    /// 生成星级的动画
    /// </summary>
    /// <param name="starNum"></param>
    /// <param name="callback"></param>
    private void TweenStarPop(int starNum, Action callback)
    {
        starIcon.UpdateStarWithTween(starNum, () =>
        {
            if (callback != null) callback();
        });
    }

    /// <summary>
    /// 角标放大的动画，左右一起放大
    /// </summary>
    private void TweenhornScale()
    {
        // Each yoyo pulse goes to 1.2 and back in two 0.25 s loops, 0.5 s in all. The delayed
        // second pulse starts just as the first ends, so both horns pulse twice over 1 s.
        hornLeftTrans.DOScale(1.2f, perHornTime).SetLoops(2, LoopType.Yoyo);
        hornRightTrans.DOScale(1.2f, perHornTime).SetLoops(2, LoopType.Yoyo);
        DelayHelper.DelayDo(0.5f, () =>
        {
            hornLeftTrans.DOScale(1.2f, perHornTime).SetLoops(2, LoopType.Yoyo);
            hornRightTrans.DOScale(1.2f, perHornTime).SetLoops(2, LoopType.Yoyo);
        });
    }

    /// <summary>
    /// 升级动画
    /// </summary>
    private void TweenUpgrade()
    {
        // Slides the upgrade node to the anchor origin over 0.3 s. canDetect turns true only on
        // completion, so clicks during the slide do not dismiss it.
        upgradeTrans.DOAnchorPos(Vector2.zero, scaleUpgradeTime).SetEase(Ease.InCubic).OnComplete(() => { canDetect = true; });
    }

    /// <summary>
    /// 入口按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnButtonClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            // Dismisses the upgrade panel and continues to the card reward. If no card follows,
            // TryCardReward sets canQuite at once, and the same click goes on to exit.
            if (CanOpenUpgrade && canDetect)
            {
                victory_des.SetActive(true);
                Upgrade_des.SetActive(false);
                uiUpgrade.CacheGameObject.SetActive(false);
                starIcon.gameObject.SetActive(true);
                TryCardReward();
                // A zero scale hides the upgrade node.
                upgradeTrans.localScale = Vector3.zero;
                // Clearing both flags means later clicks skip this branch and only try to exit.
                CanOpenUpgrade = false;
                canDetect = false;
            }
            if (!canQuite)
            {
                return;
            }
            // Exit dispatches the return-to-scene event and releases the UI effects that
            // EnableUiEffect created.
            UIEventManager.DispatchEvent(UIDefine.Event_BattleBackToCurrentScene);
            ClientSystem.Instance.GetSystem<System_UIEffect>().Release();
        }
    }

    /// <summary>
    /// 根据数据进行显示
    /// </summary>
    /// <param name="isShowPvp">是否显示Pvp版本</param>
    /// <param name="data">战后数据</param>
    private void UpdateShow(bool isShowPvp, S_Fight_Balance data)
    {
        // A negative exp gain is shown as 0; for example, -5 is shown as "0".
        text__exp_num.text = (data.curRoleExp <= 0 ? 0 : data.curRoleExp).ToString();
        if (isShowPvp)
        {
            SetPvpShow(data);
        }
        else
        {
            SetPveShow(data);
        }
        // This is the only place canQuite becomes true, so every path must reach UpdateShow before
        // the screen can be left.
        canQuite = true;
        leave_des.SetActive(true);
    }

    /// <summary>
    /// 显示Pve的样式
    /// </summary>
    /// <param name="data"></param>
    private void SetPveShow(S_Fight_Balance data)
    {
        PVEPanel.SetActive(true);
        // The isSecretField flag, set in AnalysisFightSource, is passed into the team query.
        List<C_HeroInFo> heroInfoList = ClientDateBase.Instance().TeamData.GetTeamArrary__HeroList(false, isSecretField);
        UpdateHeroIcon(heroInfoList);
        UpdateDropItem(data.dropItem);
        // Only the first changeCurrency entry is shown; a null or empty list shows "0".
        text__silver_num.text = data.changeCurrency == null || data.changeCurrency.Count <= 0 ? "0" : data.changeCurrency[0].value.ToString();
        RequestGuideSystem(null);
    }

    /// <summary>
    /// 显示Pvp的样式
    /// </summary>
    /// <param name="data"></param>
    private void SetPvpShow(S_Fight_Balance data)
    {
        PVPPanel.SetActive(true);
        int itemLength = 0;
        C_Common__Reward rewardInfo = null;
        // Only Arena and Ladder have a coin row and fixed item rewards; other PVP sources hide the
        // row and show no items.
        bool isArena = ClientDateBase.Instance().ScenceTransferStateScenceEnum == UI_Enum.ScenceTransferStateEnum.Arena;
        DataBaseSpace.RankDate rankDateInfo;
        if (isArena || ClientDateBase.Instance().ScenceTransferStateScenceEnum == UI_Enum.ScenceTransferStateEnum.Ladder)
        {
            rewardInfo = isArena ? ClientDateBase.Instance().ArenaData.GetRewardInfo() : ClientDateBase.Instance().LadderData.GetRewardInfo();
            // On a missing reward config the method returns before the heroes and items are
            // refreshed. UpdateShow still sets canQuite afterwards, so the screen can be left.
            if (rewardInfo == null)
            {
                Debug.LogError("Award Data Exception");
                return;
            }
            text__exp_num.transform.parent.gameObject.SetActive(true);
            // The success-reward count must not exceed the number of item slots, or the fill loop
            // below indexes past ItemArrary.
            itemLength = rewardInfo.SuccessReward.Count;
            text__coin_num.text = data.changeCurrency == null || data.changeCurrency.Count <= 0 ? "0" : data.changeCurrency[0].value.ToString();
            if (isArena)
            {
                rankDateInfo = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID);
                if (rankDateInfo != null)
                {
                    // Shows the score change as "+" plus the absolute difference; for example,
                    // 1200 cached and 1230 new gives "+30". The cached rank value is then set to
                    // the new score.
                    text__score_change.text = "+" + Mathf.Abs(data.arenaScore - rankDateInfo.RankValue);
                    rankDateInfo.SetRankValue(data.arenaScore);
                }
            }
            else
            {
                text__score_change.text = "+" + Mathf.Abs(data.arenaScore - ClientDateBase.Instance().PlayerInfoData.Ladder__socre);
            }
            // The coin icon path ends with the first entry of rewardInfo.Success.
            SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + rewardInfo.Success[0], image__coin_icon);
        }
        else
        {
            // Hiding the parent of the exp text hides the whole coin row; itemLength stays 0, so
            // every item slot is hidden below.
            text__exp_num.transform.parent.gameObject.SetActive(false);
        }
        List<C_HeroInFo> heroInfoList = ClientDateBase.Instance().TeamData.GetTeamArrary__HeroList(false);
        UpdateHeroIcon(heroInfoList);
        // Surplus slots are hidden first, then the first itemLength slots are shown and filled in
        // order.
        for (int i = itemLength; i < ItemArrary.Length; i++)
        {
            ItemArrary[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < itemLength; i++)
        {
            ItemArrary[i].gameObject.SetActive(true);
            ItemArrary[i].SetUpdateShow(rewardInfo.SuccessReward[i]);
        }
        RequestGuideSystem(null);
    }

    /// <summary>
    /// 更新英雄头像
    /// </summary>
    /// <param name="heroinfolist"></param>
    private void UpdateHeroIcon(List<C_HeroInFo> heroinfolist)
    {
        // Hides the slots beyond the hero count and fills the rest in list order; more heroes than
        // slots would index past HeroArrary.
        for (int i = heroinfolist.Count; i < HeroArrary.Length; i++)
        {
            HeroArrary[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < heroinfolist.Count; i++)
        {
            HeroArrary[i].gameObject.SetActive(true);
            HeroArrary[i].SetUpdateShow(heroinfolist[i]);
        }
    }

    /// <summary>
    /// 更新战斗掉落物品显示
    /// </summary>
    /// <param name="dropData"></param>
    private void UpdateDropItem(List<ItemInfo> dropData)
    {
        // At most 6 drops are shown; for example, 9 drops show the first 6.
        int itemLength = dropData.Count <= 6 ? dropData.Count : 6;
        for (int i = itemLength; i < ItemArrary.Length; i++)
        {
            ItemArrary[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < itemLength; i++)
        {
            ItemArrary[i].gameObject.SetActive(true);
            ItemArrary[i].SetUpdateShow(dropData[i]);
        }
    }

    /// <summary>
    /// Logs every list and scalar field of the balance message together with the cached ladder
    /// score; each list is iterated directly, so all must be non-null.
    /// </summary>
    private void TestDebug(Msg.S_Fight_Balance data)
    {
        Debug.LogWarning("******************************************* ");
        data.currency.ForEach((map) =>
        {
            Debug.Log("货币类型" + map.key + "货币数值" + map.value);
        });
        data.dropItem.ForEach((info) =>
        {
            Debug.Log("物品ID" + info.itemDataId + "物品的服务器ID" + info.itemId + "物品数量" + info.itemNum);
        });
        data.heroInfo.ForEach((info) =>
        {
            Debug.Log("英雄ID" + info.heroId + "英雄经验" + info.exp + "英雄等级" + info.lv);
        });
        data.item.ForEach((info) =>
        {
            Debug.Log("需要同步的物品的ID" + info.itemDataId + "需要同步的物品的服务器ID" + info.itemId + "需要同步的物品的数量" + info.itemNum);
        });
        Debug.Log("角色经验" + data.roleExp + "角色ID" + data.roleId + "角色LV" + data.roleLv + "副本星级是" + data.star);
        Debug.Log("arenaSocre  " + data.arenaScore + "  当前英雄经验增加值  " + data.curHeroExp + "  角色当前增加经验值  " + data.curRoleExp);
        Debug.Log("   ||玩家当前天梯积分||  " + ClientDateBase.Instance().PlayerInfoData.Ladder__socre);
        Debug.LogWarning("******************************************* ");
    }



    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // These are the same nodes as victory_des and Upgrade_des, bound here as Images so their
        // language art can be swapped.
        image__win_word = transform.Find("Decoration/image__win_word").GetComponent<Image>();
        image__title = transform.Find("Decoration/image__title").GetComponent<Image>();
        text__ScoreWords = transform.Find("Reward_pvp/CoinReward/ScoreWords").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Fills the ladder-score label and the two decoration images from their language keys.
        SetLanguageImage(text__ScoreWords, "BattleSettle1002", false);
        SetLanguageImage(image__win_word, "103001");
        SetLanguageImage(image__title, "103002");
    }
}
