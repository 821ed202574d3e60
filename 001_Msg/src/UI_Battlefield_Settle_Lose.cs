/*
 * Runs the battle-defeat window. On open it records the loss, maps the fight source to a scene
 * state, picks the PVP or PVE reward panel, and then pushes the server's bag, hero, player and
 * currency updates into ClientDateBase. For arena and ladder fights, SetPVPShow shows the score
 * lost, the coin change and the fail rewards, all taken from values stored before those updates.
 * Closing happens through the mask button, after DelayHelper's delay in auto play, or after four
 * seconds in a secret scene; each route dispatches the same event. Localized labels are bound in
 * OnInitLanguageComponent and filled in UpdateShowLanguage.
 */
using DG.Tweening;
using Msg;
using System;
using System.Collections.Generic;
using System.Collections;
using UI_Enum;
using UnityEngine;
using UnityEngine.UI;

public class UI_Battlefield_Settle_Lose : UI_Behaviour_Language
{
    /// <summary>
    /// 经验
    /// </summary>
    Text text__exp_num;
    /// <summary>
    /// 金币
    /// </summary>
    Text text__coin_num;
    /// <summary>
    /// 金币icon
    /// </summary>
    Image image__coin_icon;
    /// <summary>
    /// 提示
    /// </summary>
    Text text_prompt;
    /// <summary>
    /// 物品奖励界面子项
    /// </summary>
    UI_Battlefield_Settle_Item[] uiBattlefieldSettleItemeArrary;
    /// <summary>
    /// 战场积分
    /// </summary>
    Text text__score_change;
    /// <summary>
    /// pve
    /// </summary>
    GameObject gameObject__Reward;
    /// <summary>
    /// pvp
    /// </summary>
    GameObject gameObject__Reward_pvp;
    /// <summary>
    /// 遮罩
    /// </summary>
    Button button__close;

    /// <summary>
    /// The first four labels sit under Reward_pvp and the four ending in 2 sit under Reward. Both
    /// sets get the same language keys.
    /// </summary>
    Text Text__Language_HeroPromote;
    Text Text__Language_SkillUp;
    Text Text__Language_EquipPromote;
    Text Text__Language_RuneEquip;
    Text Text__Language_HeroPromote2;
    Text Text__Language_SkillUp2;
    Text Text__Language_EquipPromote2;
    Text Text__Language_RuneEquip2;
    Text text__ScoreWords;
    Image image__lose_word;

    protected override void OnInitWindow()
    {
        // Most reward widgets are looked up under Reward_pvp; only the prompt text sits under
        // Reward.
        this.gameObject__Reward_pvp = transform.Find("Reward_pvp").gameObject;
        this.gameObject__Reward = transform.Find("Reward").gameObject;

        this.text__score_change = gameObject__Reward_pvp.transform.Find("CoinReward/text__score_change").GetComponent<Text>();
        this.text__coin_num = gameObject__Reward_pvp.transform.Find("CoinReward/text__coin_num").GetComponent<Text>();
        this.image__coin_icon= gameObject__Reward_pvp.transform.Find("CoinReward/image__coin_icon").GetComponent<Image>();
        this.text__exp_num = gameObject__Reward_pvp.transform.Find("CoinReward/text__exp_num").GetComponent<Text>();
        // Passing true includes inactive children, so slots hidden by an earlier open are still
        // collected.
        this.uiBattlefieldSettleItemeArrary = gameObject__Reward_pvp.transform.Find("ItemReward/Items").GetComponentsInChildren<UI_Battlefield_Settle_Item>(true);
        this.text_prompt = this.transform.Find("Reward/CoinReward/text_prompt").GetComponent<Text>();
        this.button__close = this.transform.Find("Mask").GetComponent<Button>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnButtonClick;

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be an S_Fight_Balance, or the cast throws.
        var _data = (S_Fight_Balance)objects[0];
        // In auto play the window closes itself through the same handler as the mask, after
        // DelayHelper.DelayDo with a delay of 6.
        if (AuToPlay_Manager.IsAutoPlay)
            DelayHelper.DelayDo(6, () => this.OnButtonClick(button__close.gameObject));

        ClientDateBase.Instance().StoryData.UpdateDataAfterFightLose();
        // 判断是哪个场景
        switch (_data.fightSource)
        {
            // Sources 1 and 2 both go to ShowDeath and 0 goes to Main. For 52 or any unlisted
            // source, the previously stored scene state is kept.
            case 3:
                ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.Arena; break;

            case 4:
                ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.Ladder; break;

            case 2:
                ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.ShowDeath; break;

            case 1:
                ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.ShowDeath; break;

            case 0:
                ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.Main; break;
            case 51:
                ClientDateBase.Instance().ScenceTransferStateScenceEnum = ScenceTransferStateEnum.TowerBattle; break;
            //极地大乱斗
            case 52:
                break;
                
        }

        //pve pvp 界面加载
        if (_data.fightSource == 3 || _data.fightSource == 4)
        {
            // Only sources 3 and 4 take the PVP panel, and these are exactly the sources mapped to
            // Arena and Ladder above, which SetPVPShow branches on.
            this.gameObject__Reward_pvp.SetActive(true);
            this.gameObject__Reward.SetActive(false);
            // Runs before the data updates below, so its differences compare the server's new
            // totals with the client's old ones.
            this.SetPVPShow(_data);
        }
        else
        {
            this.gameObject__Reward_pvp.SetActive(false);
            this.gameObject__Reward.SetActive(true);
        }

        // pve 活动副本 更新战利品信息
        ClientDateBase.Instance().BagData.UpdateBagData(_data.item);
        // 更新英雄信息 
        ClientDateBase.Instance().HeroData.UpdataHeroInfo__ExpAndLevel(_data.heroInfo);
        //更新玩家信息
        ClientDateBase.Instance().PlayerInfoData.Update(_data);
        //更新货币
        ClientDateBase.Instance().CurrencyData.UpdateCurrency(_data.currency);

        //剧情战斗失败，4s 自动关闭返回剧情
        if (ClientDateBase.Instance().SceneTable.IsSecretScene)
        {
            // Secret scenes close after four seconds through CO_AutoCloseWindow.
            StartCoroutine(CO_AutoCloseWindow());
        }
    }

    IEnumerator CO_AutoCloseWindow()
    {
        yield return new WaitForSeconds(4);
        OnButtonClick(button__close.gameObject);
    }

    /// <summary>
    /// 刷新显示数据pvp
    /// </summary>
    /// <param name="data"></param>
    void SetPVPShow(S_Fight_Balance data)
    {
        // The exp label shows curRoleExp as sent, not as a difference.
        this.text__exp_num.text = data.curRoleExp.ToString();
        for (int i = 0; i < uiBattlefieldSettleItemeArrary.Length; i++)
        {
            // Every slot is hidden first, and only those with a fail reward are shown again below.
            uiBattlefieldSettleItemeArrary[i].gameObject.SetActive(false);
        }
        int value = 0;
        C_Common__Reward rewardInfo = null;
        if (ClientDateBase.Instance().ScenceTransferStateScenceEnum == ScenceTransferStateEnum.Arena)
        {
            rewardInfo = ClientDateBase.Instance().ArenaData.GetRewardInfo();

            // Without reward info the method stops after hiding the slots, so the score, coin and
            // icon labels keep their old content.
            if (rewardInfo == null)
            {
                UnityEngine.Debug.LogError("Null Exception");
                return;
            }

            value = rewardInfo.FailReward.Count;
            // Shows the absolute gap between the new score and the stored arena rank value, always
            // prefixed with a minus. For example, a stored 1200 and a new 1170 show -30. The
            // stored value is overwritten only after this read.
            this.text__score_change.text = "-" + UnityEngine.Mathf.Abs(data.arenaScore - ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID).RankValue).ToString();
            //更新积分
            ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID).SetRankValue(data.arenaScore);
            //更新金币数量
            for (int i = 0; i < data.currency.Count; i++)
            {
                // The coin label shows the new total for currency key 17 minus the stored amount,
                // so 500 now and 480 stored show 20. If the key is absent, the label keeps its old
                // text.
                if (data.currency[i].key == 17)
                {
                    this.text__coin_num.text = (data.currency[i].value - ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(17)).ToString();
                    break;
                }
            }
        }
        else if (ClientDateBase.Instance().ScenceTransferStateScenceEnum == ScenceTransferStateEnum.Ladder)
        {
            rewardInfo = ClientDateBase.Instance().LadderData.GetRewardInfo();

            if (rewardInfo == null)
            {
                UnityEngine.Debug.LogError("Null Exception");
                return;
            }

            value = rewardInfo.FailReward.Count;
            // Ladder reads the old score from PlayerInfoData before OnOpenWindow calls
            // PlayerInfoData.Update, and it uses currency key 16 the same way as arena uses 17.
            this.text__score_change.text = "-" + UnityEngine.Mathf.Abs(data.arenaScore - ClientDateBase.Instance().PlayerInfoData.Ladder__socre).ToString();

            for (int i = 0; i < data.currency.Count; i++)
            {
                if (data.currency[i].key == 16)
                {
                    this.text__coin_num.text = (data.currency[i].value - ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(16)).ToString();
                    break;
                }
            }
        }

        if (rewardInfo != null)
        {
            // The icon path is built from the first Fail entry, so Fail must not be empty.
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/CoinIcon/Icon" + rewardInfo.Fail[0], this.image__coin_icon);
        }
        // There must be at least as many item slots as FailReward entries. rewardInfo is non-null
        // here whenever value is above zero.
        for (int i = 0; i < value; i++)
        {
            uiBattlefieldSettleItemeArrary[i].gameObject.SetActive(true);
            uiBattlefieldSettleItemeArrary[i].SetUpdateShow(rewardInfo.FailReward[i]);
        }
    }
    void OnButtonClick(GameObject go)
    {
        // Only the mask button reacts, and dispatching the event is the only action taken.
        if (button__close.gameObject == go)
        {
            UIEventManager.DispatchEvent(UIDefine.Event_BattleBackToCurrentScene, null);
        }
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // These paths must match the prefab, because Find returns null for a missing child and
        // GetComponent then throws.
        Text__Language_HeroPromote = transform.Find("Reward_pvp/Promote/HeroPromote/text__word").GetComponent<Text>();
        Text__Language_SkillUp = transform.Find("Reward_pvp/Promote/SkillUp/text__word").GetComponent<Text>();
        Text__Language_EquipPromote = transform.Find("Reward_pvp/Promote/EquipPromote/text__word").GetComponent<Text>();
        Text__Language_RuneEquip = transform.Find("Reward_pvp/Promote/RuneEquip/text__word").GetComponent<Text>();
        Text__Language_HeroPromote2 = transform.Find("Reward/Promote/HeroPromote/text__word").GetComponent<Text>();
        Text__Language_SkillUp2 = transform.Find("Reward/Promote/SkillUp/text__word").GetComponent<Text>();
        Text__Language_EquipPromote2 = transform.Find("Reward/Promote/EquipPromote/text__word").GetComponent<Text>();
        Text__Language_RuneEquip2 = transform.Find("Reward/Promote/RuneEquip/text__word").GetComponent<Text>();
        text__ScoreWords = transform.Find("Reward_pvp/CoinReward/ScoreWords").GetComponent<Text>();
        image__lose_word = transform.Find("Decoration/image__lose_word").GetComponent<Image>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Text__Language_HeroPromote, "BattleSettleUI1001");
        SetLanguageImage(Text__Language_SkillUp, "BattleSettleUI1002");
        SetLanguageImage(Text__Language_EquipPromote, "BattleSettleUI1003");
        SetLanguageImage(Text__Language_RuneEquip, "BattleSettleUI1004");
        SetLanguageImage(Text__Language_HeroPromote2, "BattleSettleUI1001");
        SetLanguageImage(Text__Language_SkillUp2, "BattleSettleUI1002");
        SetLanguageImage(Text__Language_EquipPromote2, "BattleSettleUI1003");
        SetLanguageImage(Text__Language_RuneEquip2, "BattleSettleUI1004");
        // The %1 placeholder is stripped, so the label shows the text alone.
        text__ScoreWords.text = ResMan.Instance.LoadCSV_Language("Ladder1009").Replace("%1", string.Empty);
        text_prompt.text = ResMan.Instance.LoadCSV_Language("BattleSettle1001");
        // The lose-word image goes through the same SetLanguageImage call as the texts, with key
        // 103003.
        SetLanguageImage(image__lose_word, "103003");
    }
}
