/*
 * Drives one fighter on the battle stage: its model and attachment points, a name label with HP
 * slider and buff icons, floating tips, buff state, and staged skill playback from server
 * messages. Skill_Use_S chains a start show, a queue of major shows and an end show through
 * callbacks. The effect routines read message batches in order from a shared Channel; each batch
 * is a dictionary from fighter id to a MessageInfo list. They hand each batch to playOneHitEffect,
 * which applies HP, MP and buff changes and counts down Battlefield.messageCount. The tip methods
 * share hp_tip_time and hp_tip_count to stagger bursts, and buffs live in buffMap keyed by server
 * buff id.
 */
using System;
using System.Collections.Generic;
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class FightHero : TweenActor<FightObject>
{
    private const float SKILL_CROSS_TIME = 0f;

    /// <summary>
    /// Backs DummyType, which only appears in GetDummy's warning text; the path lookup itself takes
    /// the dummy type from the hero or monster table.
    /// </summary>
    private int dummyType;
    private string heroIconName = string.Empty;
    private string heroFightModelName = string.Empty;
    private string heroIcon3DName;

    //是否为赤壁攻方
    private bool _isStrike = false;
    /// <summary>
    /// 赤壁血量是名字下的血条
    /// </summary>
    public Slider slider_hp = null;

    /// <summary>
    /// SlotManager 中插入的 技能按钮列表.
    /// </summary>
    public List<int> SkillList = new List<int>();

    public List<FightHero> targetList = new List<FightHero>();
    public GameObject targetEffect;
    /// <summary>
    /// 出生效果
    /// </summary>
    public GameObject iniEffect;//出生效果
    /// <summary>
    /// 行动特效
    /// </summary>
    public GameObject actionEffect;
    /// <summary>
    /// 状态图标
    /// </summary>
    public Image[] buffIconList;
    /// <summary>
    /// 眩晕
    /// </summary>
    public bool dizzy = false;
    /// <summary>
    /// Proc_one_death hides this without a null check, so it must be assigned before any death is
    /// shown.
    /// </summary>
    public GameObject sortIcon;
    /// <summary>
    /// 队长buff icon
    /// </summary>
    public UI_Battlefield_SelfHeroIcon selfHeroIcon;

    /// <summary>
    /// Language key set through HeroName; the getter resolves it through ResMan on every read
    /// rather than caching the text.
    /// </summary>
    private string nameId = string.Empty;
    /// <summary>
    /// Shared by every floating-tip method: hp_tip_time is when the last tip was requested, and
    /// hp_tip_count is how many tips in the current burst came before, each adding 0.4 s of delay.
    /// </summary>
    private int hp_tip_count = 0;
    private float hp_tip_time = 0;
    public bool is_death = false;

    /// <summary>
    /// Active buffs keyed by server buff id. Each value is the SkillElementInfo loaded for the
    /// buff's element id, with buffOver overwritten by add and modify messages; setBuffIcon
    /// rebuilds the icon row from this map.
    /// </summary>
    private Dictionary<int, SkillElementInfo> buffMap = new Dictionary<int, SkillElementInfo>();

    protected override void MC_SetFigure(GameObject figure)
    {
        // Reattaches an existing name label at the new model's Dummy0; before IsRed creates a
        // label there is nothing to move.
        if (NameLabel != null)
        {
            SetNameLabel(NameLabel, GetDummy("Dummy0"));
        }
    }
    protected override void MC_Init()
    {
    }
    /// <summary>
    /// Resolves a named attachment point. Info.monster picks the monster or hero table, DummyHelper
    /// maps the name plus that table's dummy type to a child path, and Figure is searched for it. A
    /// missing child logs a warning and falls back to this actor's own transform, so callers that
    /// parent effects to the result still get an object. Figure must already be loaded.
    /// </summary>
    public GameObject GetDummy(string dummyName)
    {
        C_MonsterInfo mon = null;
        C_HeroInFo hero = null;
        if (Info.monster == true)
        {
            mon = SingletonGeneric<ResMan>.Instance.LoadCSV_MonsterInfo(Info.heroId);
        }
        else
        {
            hero = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(Info.heroId);
        }

        string dummyPath = null;
        dummyPath = DummyHelper.GetDummyPath(dummyName, mon != null ? mon.DummyType : hero.DummyType);

        Transform t = Figure.transform.Find(dummyPath);
        if (t == null)
        {
            Debug.LogWarning("[dummy] name:" + name
             + " DummyName:" + dummyName
             + " DummyTyep:" + DummyType
             + " DummyPath:" + dummyPath);

            if (t == null)
                t = transform;
        }

        return t.gameObject;
    }

    /// <summary>
    /// "-1" and the empty string mean no swap; Buff_Add passes BuffModel here, so buffs without a
    /// model leave the figure alone. Figure is only assigned inside the ResMan load callback.
    /// </summary>
    public void SetFigure(string modeName)
    {
        if (modeName != "-1" && modeName != string.Empty)
        {
            SingletonGeneric<ResMan>.Instance.LoadFigure_FightHero(modeName, (GameObject go) =>
            {
                Figure = go;
            });
        }
    }
    /// <summary>
    /// Loads HeroFightModelName back as Figure; Buff_Remove calls this when a removed buff carried
    /// its own model.
    /// </summary>
    public void RevertFigure()
    {
        SingletonGeneric<ResMan>.Instance.LoadFigure_FightHero(HeroFightModelName, (GameObject go) =>
        {
            Figure = go;
        });
    }

    public bool IsRed
    {
        get { return _isStrike; }
        set
        {
            // Setting this builds the fighter's HUD: each assignment loads a fresh label and
            // selection effect, binds the slider and icon slots, and attaches the label.
            _isStrike = value;
            //血条颜色
            string strLabelName = value == false ? "LAB_HEALTH_BLUE" : "LAB_HEALTH_RED";
            // The label prefab follows the side flag, red when set and blue otherwise; its
            // Slider_HP and Buff children are read below.
            GameObject redlabel = SingletonGeneric<ResMan>.Instance.Load_NameLabel(strLabelName, true);
            redlabel.SetActive(true);
            //选中符号
            string selectEffect = value == false ? "BlueTarget" : "RedTarget";
            GameObject go_redEffect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(selectEffect);//创建出来的带有动画效果的特效
            // The marker is placed through a fixed path, so the figure must contain
            // figure/model/Dummy5; Transform.Find returns null otherwise and reading its position
            // throws.
            go_redEffect.transform.position = transform.Find("figure/model/Dummy5").position;
            GameObjectExtension.AddChild(gameObject, go_redEffect);
            // The marker becomes actionEffect and starts inactive.
            actionEffect = go_redEffect;
            go_redEffect.SetActive(false);
            SetNameLabel(redlabel, GetDummy("Dummy0"));
            // The role id is appended so labels of different roles get distinct object names.
            this.NameLabel.name = "NameLable$" + this.Info.roleId;
            slider_hp = redlabel.transform.Find("Slider_HP").GetComponent<Slider>();
            // Passing true includes inactive Images, so hidden slots are collected too;
            // setBuffIcon addresses slots 0 through 7, so the Buff child needs at least eight.
            buffIconList = redlabel.transform.Find("Buff").GetComponentsInChildren<Image>(true);
            // The slider spans 0 to maxHp and starts at the current hp; the HP setter keeps it in
            // step afterwards.
            slider_hp.maxValue = Info.maxHp;
            slider_hp.minValue = 0;
            slider_hp.value = Info.hp;
        }
    }

    /// <summary>
    /// 客户端相关.
    /// 武将的称谓，使用配置表中的内容.
    /// </summary>
    /// <value>The name of the hero.</value>
    public string HeroName
    {
        set { nameId = value; }
        get { return SingletonGeneric<ResMan>.Instance.LoadCSV_Language(nameId); }
    }

    /// <summary>
    /// 处理 一个人物 的死亡可视化
    /// </summary>
    public void Proc_one_death()
    {
        // The dead flag and index -1 take effect at once; only hiding the name label and the actor
        // waits until the Death state finishes.
        is_death = true;

        Info.index = -1;

        this.sortIcon.gameObject.SetActive(false);

        if (selfHeroIcon != null)
        {
            selfHeroIcon.ResetIcon(1);
        }

        PlayStateOnly("Death", () =>
        {
            if (NameLabel != null)
                NameLabel.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 武将生命值的可视化部分
    /// </summary>
    public int HP
    {
        set
        {
            // Only the upper bound is clamped. With maxHp 1000 and hp 950, AddHP(100) gives 1000.
            // Damage past zero stores a negative hp, and the slider shows its 0 minimum.
            if (value > Info.maxHp)
            {
                value = Info.maxHp;
            }

            // Writes the base field _info directly; slider_hp must already be bound by IsRed, or
            // the assignment throws.
            _info.hp = value;
            slider_hp.value = value;
        }
        get { return Info.hp; }
    }

    /// <summary>
    /// 武将最大生命值的获取
    /// </summary>
    public int HPMax { get{ return Info.maxHp; } }

    /// <summary>
    /// Resets only the burst counter; hp_tip_time is kept, so a tip within 0.05 s of the last one
    /// still increments to 1 and waits 0.4 s.
    /// </summary>
    public void ClearTipCount()
    {
        hp_tip_count = 0;
    }
    /// <summary>
    /// 添加盾血量
    /// </summary>
    public void ShieldDamage(int value, int maxValue)
    {
        // A tip requested less than 0.05 s after the previous one increments hp_tip_count;
        // otherwise the count resets to 0. Three tips in one frame get counts 0, 1 and 2 and
        // appear after 0, 0.4 and 0.8 s. The window is measured from the previous tip, so a chain
        // of closely spaced tips keeps lengthening the delay.
        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }

        hp_tip_time = Time.time;

        // Only shows the shield number; HP is not changed here.
        DelayHelper.DelayDo(hp_tip_count * 0.4f, () =>
        {
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_ShieldNum(this, value, maxValue);
        });
    }

    /// <summary>
    /// 添加武将血量
    /// </summary>
    public void AddHP(int value, int valueCount, bool crit = false, int combo = 0)
    {
        // Goes through the HP setter, so the maxHp clamp and slider update apply before the tip is
        // scheduled.
        HP += value;


        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }

        hp_tip_time = Time.time;

        DelayHelper.DelayDo(hp_tip_count * 0.4f, () =>
        {
            // true marks a heal tip; value, combo and crit are captured from the parameters.
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_BloodNum(this, value, true, combo, crit);
        });
    }

    /// <summary>
    /// 降低武将血量
    /// </summary>
    public void DecHP(int value, int valueCount, bool crit = false)
    {
        // Subtracts with no lower bound; see the HP setter.
        HP -= value;

        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }

        hp_tip_time = Time.time;

        // The value is passed to DelayDo as its argument rather than captured, and false marks a
        // damage tip.
        DelayHelper.DelayDo<int>(hp_tip_count * 0.4f, (int _val) =>
        {
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_BloodNum(this, _val, false, 0, crit);
        }, value);
    }

    public void DecMP(int value, bool crit = false)
    {
        // Only the strike side's MP is modelled, as the shared Battlefield.mp, and it is floored
        // at 0: mp 3 with DecMP(5) gives 0. The tip is still shown for fighters on either side.
        if (Info.side == Battlefield.Instance.strikePlayerID)
        {
            Battlefield.Instance.mp = Math.Max(Battlefield.Instance.mp - value, 0);
        }
        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }
        hp_tip_time = Time.time;
        DelayHelper.DelayDo<int>(hp_tip_count * 0.4f, (int _val) =>
        {
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_MPNum(this, _val, false);
        }, value);
    }

    public void AddMP(int value, bool crit = false)
    {
        if (Info.side == Battlefield.Instance.strikePlayerID)
        {
            // Capped at 10: mp 8 plus 5 gives 10.
            Battlefield.Instance.mp = Math.Min(Battlefield.Instance.mp + value, 10);
        }
        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }
        hp_tip_time = Time.time;
        DelayHelper.DelayDo<int>(hp_tip_count * 0.4f, (int _val) =>
        {
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_MPNum(this, _val, true);
        }, value);
    }

    /// <summary>
    /// 添加判定闪避的飘字
    /// </summary>
    public void AddMiss()
    {
        // Same burst staggering as the other tips; a miss changes no stats.
        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }

        hp_tip_time = Time.time;

        DelayHelper.DelayDo(hp_tip_count * 0.4f, () =>
        {
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_Miss(this);
        });
    }

    /// <summary>
    /// 添加BUFF提示, 显示BUFF的传入参数如果是-1则默认不显示.
    /// </summary>
    /// <param name="buffword">Buffword.</param>
    /// <param name="buffwordType">Buffword type.</param>
    public void AddBuffTip(string buffword, int buffwordType)
    {
        // A word of "-1" means no tip, and such calls leave the burst counter and time untouched.
        if (buffword != "-1")
        {
            if (Time.time - hp_tip_time < 0.05f)
            {
                hp_tip_count++;
            }
            else
            {
                hp_tip_count = 0;
            }

            hp_tip_time = Time.time;

            DelayHelper.DelayDo(hp_tip_count * 0.4f, () =>
            {
                SingletonGeneric<ResMan>.Instance.LoadUI_Battle_BuffTip(this, buffword, buffwordType);
            });
        }
    }

    /// <summary>
    /// 添加飘字
    /// </summary>
    public void AddFlyLabel(string prefabName)
    {
        // prefabName chooses which floating label ResMan spawns; timing follows the shared burst
        // rule.
        if (Time.time - hp_tip_time < 0.05f)
        {
            hp_tip_count++;
        }
        else
        {
            hp_tip_count = 0;
        }

        hp_tip_time = Time.time;

        DelayHelper.DelayDo(hp_tip_count * 0.4f, () =>
        {
            SingletonGeneric<ResMan>.Instance.LoadUI_Battle_FlyLabel(this, prefabName);
        });
    }

    public new void SetInfo(FightObject info)
    {
        // Declared with new, so this naming only runs when called through a FightHero reference.
        // Side 0 gives "red" plus the index and any other side gives "blue" plus the index, so
        // side 1 with index 2 gives blue2.
        base.SetInfo(info);
        name = Info.side == 0 ? "red" + Info.index : "blue" + Info.index;
    }

    public int DummyType
    {
        get { return dummyType; }
        set { dummyType = value; }
    }
    public string HeroFightModelName
    {
        get { return heroFightModelName; }
        set { heroFightModelName = value; }
    }
    public string HeroIconName
    {
        get { return heroIconName; }
        set { heroIconName = value; }
    }
    public string HeroIcon3DName
    {
        get { return heroIcon3DName; }
        set { heroIcon3DName = value; }
    }

    public void PlayPose()
    {
        // Fighters at HP 0 or below keep their current animation.
        if (HP > 0)
        {
            animator.Play("Pose");
        }
    }

    protected override void OnStart()
    {
        // Every fighter is reparented under one scene root named FightHeros, created by the first
        // fighter that finds none.
        GameObject go = GameObject.Find("FightHeros");
        if (go == null)
            go = new GameObject("FightHeros");
        transform.SetParent(go.transform);
    }

    protected override void OnUpdate()
    {

    }

    protected override void OnMoveStart()
    {
        // Movement crossfades into Run over 0.5 and back to Idle when it ends, whether it finished
        // or was aborted.
        animator.CrossFade("Run", 0.5f);
    }

    protected override void OnMoveEnd(bool abort)
    {
        animator.CrossFade("Idle", 0.5f);
    }

    protected override void OnSetMoveTarget(Vector3 target)
    {

    }

    public void Buff_Add(Msg.MessageInfo info)
    {
        int buffID = info.buffID;
        // A second add for an id already in buffMap is logged and dropped; the first entry and its
        // buffOver stay as they were.
        if (buffMap.ContainsKey(buffID))
        {
            Debug.LogError("[buff] server will (!Re-Add!) buff, buffID:" + buffID);
            return;
        }

        // An add needs at least seven values. value[6] is the element id used to load the config
        // row, and value[5] becomes buffOver, the number of icon slots this buff fills in
        // setBuffIcon.
        if (info.value.Count < 7)
        {
            Debug.LogError("[buff] Buff_Add  need 'value' length:7, but server give length:" + info.value.Count);
            return;
        }

        int elementID = info.value[6];

        SkillElementInfo buffInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_BuffInfo(elementID);

        if (buffInfo == null)
        {
            Debug.LogError("[buff] buffInfo不存在，elementID:" + elementID);
            return;
        }

        buffInfo.buffOver = info.value[5];

        buffMap.Add(buffID, buffInfo);

        // A BuffModel of "-1" or empty leaves the model unchanged; see SetFigure.
        SetFigure(buffInfo.BuffModel);
        buff_add_effect(buffID, buffInfo);

        // Any BuffAction other than "-1" plays Dizzy and sets dizzy, which later hit and dodge
        // reactions receive; the action value itself is not read.
        if (buffInfo.BuffAction != "-1")
        {
            PlayAnimator("Dizzy", null, 0.15f, true);
            dizzy = true;
        }

        AddBuffTip(buffInfo.BuffWord, buffInfo.BuffWordType);
        setBuffIcon();
    }
    public void Buff_Remove(Msg.MessageInfo info)
    {
        int buffID = info.buffID;
        if (!buffMap.ContainsKey(buffID))
        {
            Debug.LogError("[buff] server will (!Remove!) buff, buffID:" + buffID + " but it's not exist!");
            return;
        }

        // The stored entry drives removal, so the model revert, the return to Idle after a stun,
        // and the effect removal mirror what the add applied.
        SkillElementInfo buffInfo = buffMap[buffID];

        if (buffInfo.BuffModel != "-1" && buffInfo.BuffModel != string.Empty)
        {
            RevertFigure();
        }

        if (buffInfo.BuffAction != "-1")
        {
            PlayAnimator("Idle", null, 0.15f, true);
            dizzy = false;
        }

        // Removed before setBuffIcon so the icon row is rebuilt without this buff.
        buffMap.Remove(buffID);
        buff_remove_effect(buffID, buffInfo);
        setBuffIcon();
    }
    public void Buff_Modify(Msg.MessageInfo info)
    {
        int buffID = info.buffID;
        if (!buffMap.ContainsKey(buffID))
        {
            Debug.LogError("[buff] server will (!Modify!) buff, buffID:" + buffID + " but it's not exist!");
            return;
        }

        // A modify needs at least five values and takes the new buffOver from value[3], not
        // value[5] as an add does.
        if (info.value.Count < 5)
        {
            Debug.LogError("[buff] Buff_Modify  need 'value' length:5, but server give length:" + info.value.Count);
            return;
        }


        SkillElementInfo buffInfo = buffMap[buffID];

        buffInfo.buffOver = info.value[3];
        // Delegates to buff_add_effect, so unless the shield handler claims it, another effect
        // object named for the same buff id is attached.
        buff_modify_effect(buffID, buffInfo);
        AddBuffTip(buffInfo.BuffWord, buffInfo.BuffWordType);
        setBuffIcon();
    }
    public void Buff_Execute(Msg.MessageInfo info)
    {
        int buffID = info.buffID;
        if (!buffMap.ContainsKey(buffID))
        {
            Debug.LogError("[buff] server will (!Execute!) buff, buffID:" + buffID + " but it's not exist!");
            return;
        }

        // An execute needs at least four values: value[0] selects the effect kind in execute,
        // value[1] is the amount and value[2] a count. The affected fighter comes from targetId
        // and may differ from the buff holder.
        if (info.value.Count < 4)
        {
            Debug.LogError("[buff] Buff_Execute  need 'value' length:4, but server give length:" + info.value.Count);
            return;
        }

        int heroID = info.targetId;
        int buffType = info.value[0];
        int value = info.value[1];
        int valueCount = info.value[2];

        SkillElementInfo buffInfo = buffMap[buffID];

        buff_add_execute_effect(buffID, buffInfo);
        execute(heroID, buffID, buffType, value, valueCount);
    }

    //buff特效
    private BuffShieldEffect mBuffShieldEffect;
    private void buff_add_effect(int buffID, SkillElementInfo buffInfo)
    {
        if (!buffInfo.HasBuffEffect)
        {
            return;
        }

        // The object name is the only link to this effect: buff_remove_effect finds it with
        // GameObject.Find, which searches the whole scene and returns the first active match.
        string id = "buff_effect_" + buffID;

        if ( mBuffShieldEffect == null )
        {
            mBuffShieldEffect = new BuffShieldEffect( this );
        }

        // 如果有护盾buff，如果已在播放，刷新状态
        if ( mBuffShieldEffect != null && mBuffShieldEffect.buff_add_effect( buffID, buffInfo ) )
        {   
            return;
        }
        
        GameObject effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(buffInfo.BuffEffect);
        effect.name = id;
        GameObjectExtension.AddChild(GetDummy(buffInfo.BuffEffectDummy), effect, false);
    }
    private void buff_remove_effect(int buffID, SkillElementInfo buffInfo)
    {
        if (mBuffShieldEffect != null && mBuffShieldEffect.buff_remove_effect(buffID, buffInfo))
        {   
            return;
        }

        // Outside the shield case, removal looks the effect up by its buff_effect_ name and
        // destroys it; if none is found, nothing happens.
        string id = "buff_effect_" + buffID;

        GameObject effect = GameObject.Find(id);

        if (effect != null)
        {
            UnityEngine.Object.Destroy(effect);
        }
    }
    private void buff_modify_effect(int buffID, SkillElementInfo buffInfo)
    {
        buff_add_effect(buffID, buffInfo);
    }
    private void buff_add_execute_effect(int buffID, SkillElementInfo buffInfo)
    {
        if (!buffInfo.HasBuffExecuteEffect)
        {
            return;
        }

        // Execute effects get their own buff_use_effect_ name and are spawned on each execute
        // message, separate from the standing buff effect.
        string id = "buff_use_effect_" + buffID;
        GameObject effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(buffInfo.BuffUseEffect);
        effect.name = id;
        GameObjectExtension.AddChild(GetDummy(buffInfo.BuffUseEffectDummy), effect, false);
    }
    private void execute(int heroID, int buffID, int buffType, int value, int valueCount)
    {
        // hero is the fighter named by the execute message, not necessarily this one. Amounts pass
        // through Mathf.Abs, so the sign sent does not matter, and buff types outside 1 to 4 do
        // nothing.
        FightHero hero = Battlefield.Instance.GetHero(heroID);
        // 1: 血量恢复
        // 2: 减血
        // 3: 斗气值恢复
        // 4: 减斗气值
        switch (buffType)
        {
            case 1:
                {
                    hero.AddHP(Mathf.Abs(value), valueCount);
                    break;
                }
            case 2:
                {
                    // The hit reaction is skipped when the damage lands on the buff's own holder;
                    // the damage is applied either way.
                    if (hero != this)
                    {
                        hero.PlayHit(hero.dizzy);
                    }
                    hero.DecHP(Mathf.Abs(value), valueCount);

                    break;
                }
            case 3:
                {
                    hero.AddMP(Mathf.Abs(value));

                    break;
                }
            case 4:
                {
                    hero.DecMP(Mathf.Abs(value));

                    break;
                }
        }
    }

    //更新状态图标
    public void setBuffIcon()
    {
        // Fills up to eight icon slots in buffMap enumeration order. Each buff whose icon is not
        // "-1" takes buffOver consecutive slots, and the remaining slots are then cleared. For
        // example, buff A with buffOver 2 and buff B with buffOver 1 put A in slots 0 and 1, B in
        // slot 2, and hide slots 3 to 7.
        int cur = 0;
        foreach (int buffID in buffMap.Keys)
        {
            SkillElementInfo buffInfo = buffMap[buffID];
            if (buffInfo.BuffIcon != "-1")
            {

                for (int i = 0; i < buffInfo.buffOver; i++)
                {
                    buffIconList[cur].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Buff(buffInfo.BuffIcon);
                    buffIconList[cur].gameObject.SetActive(true);
                    cur++;

                    // Reaching slot 8 means every slot is filled, so the method returns without
                    // the clearing loop and any further buffs are not shown.
                    if (cur > 7)
                        return;
                }
            }
        }

        for (int i = cur; i < 8; ++i)
        {
            buffIconList[i].sprite = null;
            buffIconList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Plays a show's additional effects and dispatches the matching message batches; with none
    /// configured it falls back to onlyPlayHitEffect. AddtionEffectType picks the pattern, and each
    /// case reads msgChannel in its own order, so the show table and the server batches must line
    /// up.
    /// </summary>
    public void playSkill_AddtionEffect(SkillShowInfo show, FightHero target, Channel msgChannel, Action callback)
    {
        if (show.AddtionEffect.Count <= 0)
        {
            onlyPlayHitEffect(show, msgChannel, callback);
        }
        else
        {
            int type = show.AddtionEffectType;
            switch (type)
            {
                case -1:
                    break;
                // 个数：特效数=伤害for receive_hero
                case 1:
                {
                    // One batch is read per additional effect i. HitEffect, Shake and Music must
                    // have at least as many entries, because index i is read from each.
                    for (int i = 0; i < show.AddtionEffect.Count; i++)
                    {
                        EffectInfo effectInfo_Add = show.AddtionEffect[i];
                        EffectInfo effectInfo_Hit = show.HitEffect[i];
                        int shake_Hit = show.Shake[i];
                        string music_Hit = show.Music[i];
                        Dictionary<int, List<MessageInfo>> receive_hero = msgChannel.Read<Dictionary<int, List<MessageInfo>>>();
                        if (receive_hero == null)
                        {
                            Debug.LogError("[SkillShow] 伤害报文与AddtionEffect数量不匹配,ShowID:" + show.ID);
                        }
                        else
                        {
                            foreach (int command_hero in receive_hero.Keys)
                            {
                                List<MessageInfo> miList = receive_hero[command_hero];
                                // For each target, after the additional effect's delay, a
                                // projectile flies from this fighter's dummy to the target's dummy
                                // of the same name. The target id and message list travel through
                                // the object array rather than closure capture.
                                DelayHelper.DelayDo<object[]>(effectInfo_Add.delay, (objs) =>
                                {
                                    //伤害的目标
                                    int foId = (int) objs[0];
                                    FightHero hitHero = Battlefield.Instance.GetHero(foId);
                                    List<MessageInfo> hitList = objs[1] as List<MessageInfo>;
                                    bool hasHurt = false;
                                    foreach (MessageInfo mi in hitList)
                                    {
                                        if (mi.infoType == 1)
                                        {
                                            hasHurt = true;
                                        }
                                    }
                                    // A real effect is loaded only if the batch holds an infoType
                                    // 1 message. Otherwise an empty GameObject makes the flight,
                                    // so the hit still lands on time with nothing visible.
                                    GameObject effectFly = hasHurt
                                        ? SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(effectInfo_Add.EffectName)
                                        : new GameObject();
                                    Battlefield.Instance.PlayBishaEffect(Battlefield.Instance.specialCamera, effectFly);
                                    effectFly.transform.position = GetDummy(effectInfo_Add.DummyName).transform.position;
                                    Vector3 targetPos = hitHero.GetDummy(effectInfo_Add.DummyName).transform.position;
                                    effectFly.transform.LookAt(targetPos);
                                    // On arrival the projectile is destroyed and the paired hit
                                    // effect, shake and music play. callback runs once per landed
                                    // projectile, so several targets or effects invoke it several
                                    // times.
                                    TweenHelper.MoveBy(effectFly, targetPos, 20f, false, 0, (args) =>
                                    {
                                        int hitFoId = (int) args[0];
                                        List<MessageInfo> hitMiList = args[1] as List<MessageInfo>;
                                        EffectInfo hitEffect = args[2] as EffectInfo;
                                        int hitShake = (int) args[3];
                                        GameObject fly = args[4] as GameObject;
                                        string hitMusic = (string) args[5];
                                        UnityEngine.Object.Destroy(fly);
                                        playOneHitEffect(hitFoId, hitEffect, hitShake, hitMiList, hitMusic);
                                        if (callback != null)
                                        {
                                            callback.Invoke();
                                        }
                                    }, new object[] {foId, hitList, effectInfo_Hit, shake_Hit, effectFly, music_Hit});
                                }, new object[] {command_hero, miList});
                            }
                        }
                    }
                    break;
                }
                // 普通技能
                case 3:
                    for (int i = 0; i < show.AddtionEffect.Count; i++)
                    {
                        EffectInfo effectInfo = show.AddtionEffect[i];
                        DelayHelper.DelayDo(effectInfo.delay, () =>
                        {
                            GameObject effectPrefab = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(effectInfo.EffectName);
                            Battlefield.Instance.PlayBishaEffect(Battlefield.Instance.specialCamera, effectPrefab);
                            Vector3 pos;
                            // The effect sits at entry 5 of a fixed position list chosen by the
                            // target's side: SelfBeHitPosList when the target is on the strike
                            // side, EnemyBeHitPosList otherwise.
                            if (target.Info.side == Battlefield.Instance.strikePlayerID)//如果敌方是进攻方
                            {
                                pos = Battlefield.Instance.SelfBeHitPosList[5];
                            }
                            else
                            {
                                pos = Battlefield.Instance.EnemyBeHitPosList[5];
                            }
                            effectPrefab.transform.position = pos;
                            // onlyPlayHitEffect reads this show's hit batches; callback then fires
                            // once per additional effect.
                            onlyPlayHitEffect(show, msgChannel);
                            if (callback != null)
                            {
                                callback.Invoke();
                            }
                        });
                    }
                    break;
                //范围
                case 4:
                    for (int i = 0; i < show.AddtionEffect.Count; i++)
                    {
                        EffectInfo effectInfo = show.AddtionEffect[i];
                        // Area pattern: one batch per additional effect, and every fighter in it
                        // receives that additional effect as its hit effect, with no shake or
                        // music.
                        Dictionary<int, List<MessageInfo>> receive_heroAll = msgChannel.Read<Dictionary<int, List<MessageInfo>>>();
                        if (receive_heroAll == null)
                        {
                            Debug.LogError("[SkillShow] 伤害报文与AddtionEffect数量不匹配,ShowID:" + show.ID);
                            continue;
                        }
                        foreach (int command in receive_heroAll.Keys)
                        {
                            int command_2 = command;
                            List<MessageInfo> receive_hero = receive_heroAll[command];
                            // The delay applies twice, once here and again inside
                            // playOneHitEffect, which waits ei.delay: an effect with delay 0.3
                            // lands at about 0.6 s.
                            DelayHelper.DelayDo<object[]>(effectInfo.delay, (objs) =>
                            {
                                int foId = (int) objs[0];
                                playOneHitEffect(foId, objs[1] as EffectInfo, 0, objs[2] as List<MessageInfo>, null);
                                if (callback != null)
                                {
                                    callback.Invoke();
                                }
                            }, new object[] {command_2, effectInfo, receive_hero});
                        }
                    }

                    break;
                // 只有一个目标： 0,2,4,6,8:
                case 5:
                {
                    // Single bouncing projectile: only entry 0 of AddtionEffect, HitEffect and
                    // Music is used, and the chain starts from this fighter.
                    EffectInfo effectInfo_Add = show.AddtionEffect[0];
                    EffectInfo effectInfo_Hit = show.HitEffect[0];
                    string music_Hit = show.Music[0];
                    FightHero heroFrom = this;
                    DelayHelper.DelayDo(effectInfo_Add.delay, () =>
                    {
                        GameObject effectFly = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(effectInfo_Add.EffectName);
                        Battlefield.Instance.PlayBishaEffect(Battlefield.Instance.specialCamera, effectFly);
                        Tool_Effect tool_Effect = TweenHelper.GetOrAddComponent<Tool_Effect>(effectFly);
                        // The bouncing projectile is kept alive indefinitely; it is destroyed
                        // once the channel runs out.
                        tool_Effect.delaySeconds = Int32.MaxValue;
                        // With no batches left the projectile is destroyed at once and callback
                        // still fires, so the skill flow moves on.
                        if (msgChannel.Count > 0)
                        {
                            playPingPang(effectInfo_Add, effectInfo_Hit, music_Hit, effectFly, heroFrom, msgChannel,
                                callback);
                        }
                        else
                        {
                            UnityEngine.Object.Destroy(effectFly);
                            if (callback != null)
                            {
                                callback.Invoke();
                            }
                        }
                    });
                    break;
                }
                default:
                    // Unknown pattern types play nothing but still call back, so the caller's
                    // sequence continues.
                    if (callback != null)
                    {
                        callback.Invoke();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Returns true when any message is infoType 1 with a type other than 7 or 8; playOneHitEffect
    /// handles those two types as plain damage and heal.
    /// </summary>
    private bool isContaineHurt(List<MessageInfo> miList)
    {
        foreach (MessageInfo mi in miList)
        {
            if (mi.infoType == 1 && mi.type != 7 && mi.type != 8)
            {
                return true;
            }
        }
        return false;
    }

    public void playPingPang(EffectInfo effectInfo_Add, EffectInfo effectInfo_Hit, string music_hit, GameObject effectFly,
        FightHero heroFrom, Channel msgChannel, Action callback)
    {
        // Each hop consumes one batch. Its first enumerated key is the fighter the projectile
        // flies to, and any other keys are side targets resolved on arrival.
        Dictionary<int, List<MessageInfo>> receive_target = msgChannel.Read<Dictionary<int, List<MessageInfo>>>();
        int foId = -1;
        foreach (int command in receive_target.Keys)
        {
            foId = command;
            break;
        }
        // An empty batch ends the chain: the projectile is destroyed and the callback invoked.
        if (foId<0)
        {
            UnityEngine.Object.Destroy(effectFly);
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }
        FightHero target = Battlefield.Instance.GetHero(foId);
        List<MessageInfo> miList = receive_target[foId];

        // The projectile is first moved to heroFrom's dummy, so each hop starts where the previous
        // one ended.
        effectFly.transform.position = heroFrom.GetDummy(effectInfo_Add.DummyName).transform.position;
        Vector3 targetPos = target.GetDummy(effectInfo_Add.DummyName).transform.position;
        effectFly.transform.LookAt(targetPos);
        TweenHelper.MoveBy(effectFly, targetPos, 20f, false, 0, (args) =>
        {
            FightHero targetHero = args[0] as FightHero;
            EffectInfo hitEffect = args[1] as EffectInfo;
            List<MessageInfo> miList1 = args[2] as List<MessageInfo>;
            GameObject fly = args[3] as GameObject;
            Dictionary<int, List<MessageInfo>> msgDic = args[4] as Dictionary<int, List<MessageInfo>>;
            string music = (string) args[5];
            // The fighter just reached becomes the source of the next hop.
            heroFrom = targetHero;
            foreach (int command in msgDic.Keys)
            {
                // The main target gets the hit effect and music, while other fighters in the batch
                // only have their messages applied. The match relies on GetHero returning a
                // fighter whose Info.foId equals the batch key.
                if (command == targetHero.Info.foId)
                {
                    playOneHitEffect(targetHero.Info.foId, hitEffect, 0, miList1, music);
                }
                else
                {
                    List<MessageInfo> miList2 = msgDic[command];
                    playOneHitEffect(command, null, 0, miList2, null);
                }
            }

            // Recurses while batches remain; the last hop calls back and then destroys the
            // projectile.
            if (msgChannel.Count > 0)
            {
                playPingPang(effectInfo_Add, effectInfo_Hit, music, fly, heroFrom, msgChannel, callback);
            }
            else
            {
                if (callback != null)
                {
                    callback.Invoke();
                }
                UnityEngine.Object.Destroy(fly);
            }
        }, new object[] {target, effectInfo_Hit, miList, effectFly, receive_target, music_hit});
    }
         
    /// <summary>
    /// Applies the show's hit effects to successive batches: HitEffect[i], Shake[i] and Music[i] go
    /// to every fighter in batch i. If the channel empties first, an error is logged and the
    /// remaining effects are skipped.
    /// </summary>
    public void onlyPlayHitEffect(SkillShowInfo show, Channel msgChannel, Action callback=null)
    {
        if (msgChannel==null) {
            return;
        }
        List<EffectInfo> eiList = show.HitEffect;
        List<int> shakeList = show.Shake;
        List<string> musicList = show.Music;
        float delayDScond = 0;
        //如果hiteffect的长度不是0
        if (eiList.Count > 0 && msgChannel.Count > 0)
        {
            for (int i = 0; i < eiList.Count; i++)
            {
                if (msgChannel.IsEmpry)
                {
                    Debug.LogError("[SkillShow] 伤害报文与HitEffect数量不匹配,ShowID:" + show.ID);
                    break;
                }
                EffectInfo ei = eiList[i];
                int shake = shakeList[i];
                string musicName = musicList[i];
                // Only the last processed effect's delay is kept, and the callback waits that
                // long. With delays 0.2 and 0.5 it fires at 0.5 s, together with the last hit;
                // with no hit effects or no batches it waits 0.
                delayDScond = ei.delay;
                Dictionary<int, List<MessageInfo>> msgDic = msgChannel.Read<Dictionary<int, List<MessageInfo>>>();
                foreach (int _foId in msgDic.Keys)
                {
                    List<MessageInfo> miList = msgDic[_foId];
                    playOneHitEffect(_foId, ei, shake, miList, musicName);
                }
            }
        }
        DelayHelper.DelayDo(delayDScond, () =>
        {
            if (callback != null)
            {
                callback.Invoke();
            }
        });
    }

    private string MI_ToString(MessageInfo mi)
    {
        // Formats one message's ids, types and target for log output.
        return "id:" + mi.buffID +" | sortId:" + mi.sortId +" | mainType:" + mi.infoType +" | subType:" + mi.type
            +" | targetId:" + mi.targetId +" | args:" + mi.value;
    }
    private void ShakeCamera()
    {
        // Shakes the main camera by 0.15 along x for 0.5; the other components come from x and y,
        // both 0. Nothing happens when Camera.main is null.
        float shakeValue = 0.15f;
        float x = 0;
        float y = 0;
        float z = 0;
        float duration = 0.5f;
        if (Camera.main != null)
            TweenHelper.ShakePosition(Camera.main.gameObject,new Vector3(shakeValue, x, y), duration, true, 0, null);
    }
    
    /// <summary>
    /// After the hit effect's delay (0 when ei is null), this shakes the camera if asked, then
    /// spawns the effect and its sound on the fighter's dummy. It then applies every message to
    /// that fighter. Each message decrements Battlefield.messageCount, and the count reaching
    /// exactly 0 sets messageOver.
    /// </summary>
    public void playOneHitEffect(int foid, EffectInfo ei, int shake, List<MessageInfo> miList, string musicName)
    {

        float delay = ei != null ? ei.delay : 0f;
        DelayHelper.DelayDo(delay, () =>
        {
            if (shake > 0)
            {
                ShakeCamera();
            }
            FightHero fightHero;
            GameObject effect;
            if (ei != null)
            {
                fightHero = Battlefield.Instance.GetHero(foid);
                effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(ei.EffectName);
                if (musicName != null)
                {
                    AudioManager.Instance.Play__Sound(musicName);
                }
                Battlefield.Instance.PlayBishaEffect(Battlefield.Instance.specialCamera, effect);
                GameObjectExtension.AddChild(fightHero.GetDummy(ei.DummyName), effect, false);
            }
               
            FightHero target = Battlefield.Instance.GetHero(foid);
            foreach (MessageInfo mi in miList)
            {
                Battlefield.Instance.messageCount--;
                if (Battlefield.Instance.messageCount == 0)
                {
                    Battlefield.Instance.messageOver = true;
                }
                // infoType 2 is a buff lifecycle message, routed by type 0 to 3 to the target's
                // buff handlers. Anything else is a stat change with value[0] as the amount and,
                // where used, value[1] as a count, both made non-negative by Mathf.Abs.
                if (mi.infoType == 2)
                {
                    switch (mi.type)
                    {
                        case 0: //Add
                            target.Buff_Add(mi);
                            break;
                        case 1: //Remove
                            target.Buff_Remove(mi);
                            break;
                        case 2: //Modify
                            target.Buff_Modify(mi);
                            break;
                        case 3: //Execute
                            target.Buff_Execute(mi);
                            break;
                    }
                }
                else
                {
                    switch (mi.type)
                    {
                        case 0: //伤害
                            {
                                // Hit and dodge animations are skipped when the target is this
                                // fighter itself.
                                if (target != this)
                                {
                                    target.PlayHit(target.dizzy);
                                }
                                target.DecHP(Mathf.Abs(mi.value[0]), Mathf.Abs(mi.value[1]));
                                break;
                            }
                        case 1: //暴击伤害
                            {
                                // Critical damage always shakes the camera, whatever the shake
                                // setting.
                                ShakeCamera();
                                target.DecHP(Mathf.Abs(mi.value[0]), Mathf.Abs(mi.value[1]), true);
                                if (target != this)
                                {
                                    target.PlayHit(target.dizzy);
                                }
                                break;
                            }
                        case 2: //闪避
                            {
                                //做 闪避 动作
                                target.AddMiss();
                                if (target != this)
                                {
                                    target.PlayDouge(target.dizzy);
                                }
                                break;
                            }
                        case 3: //治疗
                            target.AddHP(Mathf.Abs(mi.value[0]), Mathf.Abs(mi.value[1]));
                            break;
                        case 4: //暴击治疗
                            target.AddHP(Mathf.Abs(mi.value[0]), Mathf.Abs(mi.value[1]), true);
                            break;
                        case 5: //道法值减少
                            target.DecMP(Mathf.Abs(mi.value[0]), true);
                            break;
                        case 6: //道法
                            target.AddMP(Mathf.Abs(mi.value[0]), true);
                            break;
                        case 7: //伤害
                            {
                                if (target != this)
                                {
                                    target.PlayHit(target.dizzy);
                                }
                                target.DecHP(Mathf.Abs(mi.value[0]), Mathf.Abs(mi.value[1]));
                                break;
                            }
                        case 8: //治疗
                            {
                                target.AddHP(Mathf.Abs(mi.value[0]), Mathf.Abs(mi.value[1]));
                                break;
                            }                            
                        // The shield tip shows value[0] against value[2] as the total; HP is not
                        // changed.
                        case 9: //盾
                            {
                                if (target != this)
                                {
                                    target.PlayHit(target.dizzy);
                                }
                                // 盾 当前剩余/总量 然后掉盾

                                int _value = Mathf.Abs(mi.value[0]);
                                int _maxValue = Mathf.Abs(mi.value[2]);

                                target.ShieldDamage(_value, _maxValue);
                                break;
                            }
                    }
                }
            }
        });
    }

    /// <summary>
    /// Runs one skill end to end. It loads the skill and its start and end shows, then fills
    /// showQueue according to MajorShowType. It plays the start, major and end phases in sequence,
    /// crossfades to Idle and calls back. A MajorShowType outside 1 to 3 leaves the queue empty, so
    /// the major phase calls back at once.
    /// </summary>
    public void Skill_Use_S(Channel msgChannel, int skillId, int targetFoId, Action callback)
    {

        SkillInfo skill =
            SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo(skillId);
        SkillShowInfo start = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skill.StartShow);
        SkillShowInfo end = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skill.EndShow);

        Channel showQueue = new Channel();
        bool is_danqu = false;
        switch (skill.MajorShowType)
        {
            // The single show plays once, and its main effect stays alive until its additional
            // effects report completion.
            case 1:
                // 个数：总1个，不挪动
                is_danqu = true;
                SkillShowInfo show = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skill.MajorShow[0]);
                showQueue.Write(show);
                break;
            case 2:
                //个数：halNum个，来回挪动跳转
                for (int i = 0; i < msgChannel.Count; i++)
                {
                    int index = i % skill.MajorShow.Count;
                    int id = skill.MajorShow[index];
                    SkillShowInfo ssi = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(id);
                    showQueue.Write(ssi);
                }
                break;
            //反击，因为反击有不能放技能的可能性，所以用第0个特效
            case 3:
                {
                    //普通技能
                    SkillShowInfo show0 = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skill.MajorShow[0]);
                    showQueue.Write(show0);
                    break;
                }
        }
        //播放技能开始技能动画，大招动画，技能特效动画，技能结束动画。（声音和画面是两码事）
        FightHero target =Battlefield.Instance.GetHero(targetFoId);
        //播放技能动画
        if (Battlefield.Instance.cameraEffectSkill != null)
        {
            Battlefield.Instance.cameraEffectSkill.SetActive(true);
            Tool_FightCameraCtrl.Instance.DisableCamera();
        }
        playSkill_StartEnd(start, msgChannel, () =>
        {
            playSkill_Major(is_danqu, showQueue, target, msgChannel, () =>
            {
                // Batches left after the major phase mean the shows consumed fewer than were sent;
                // they are logged and stay in the channel.
                if (msgChannel.Count > 0)
                {
                    Debug.LogError("msgChannelCount>0"+skillId);
                }
                playSkill_StartEnd(end, msgChannel, () =>
                {
                    animator.CrossFade("Idle", 0);
                    if (callback != null)
                    {
                        callback.Invoke();
                    }
                });
            });
        });
    }

    /// <summary>
    /// A null show calls back at once. Otherwise the callback is tied to the animation's end, and
    /// the main effect is attached alongside it without holding it up.
    /// </summary>
    public void playSkill_StartEnd(SkillShowInfo startOrEnd, Channel msgChannel, Action callback)
    {
        if (startOrEnd == null)
        {
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }
        string aniName = startOrEnd.ActionId;
        AnimatorHelper.Play(animator, aniName, 0, callback);
        if (startOrEnd.MainEffect != null)
        {
            GameObject startq = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(startOrEnd.MainEffect.EffectName);
            Battlefield.Instance.PlayBishaEffect(Battlefield.Instance.specialCamera, startq);
            GameObjectExtension.AddChild(GetDummy(startOrEnd.MainEffect.DummyName), startq, false);
        }
    }

    /// <summary>
    /// Drains showQueue one show per call. In single mode the animation plays without a callback,
    /// and completion waits for the additional effects, which then destroy the persistent main
    /// effect. In other modes the next show starts when this animation ends, and the additional
    /// effects get no callback, so their timing never holds up the queue.
    /// </summary>
    public void playSkill_Major(bool is_danqu, Channel showQueue, FightHero target, Channel msgChannel, Action callback)
    {
        if (showQueue.Count <= 0)
        {
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }

        SkillShowInfo ssi = showQueue.Read<SkillShowInfo>();
        string action_id = ssi.ActionId;
        GameObject main_effect = null;
        if (ssi.MainEffect != null)
        {
            main_effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(ssi.MainEffect.EffectName);
            Battlefield.Instance.PlayBishaEffect(Battlefield.Instance.specialCamera, main_effect);
            //.添加大招的持续时间
            if (is_danqu)
            {
                Tool_Effect toolEffect = TweenHelper.GetOrAddComponent<Tool_Effect>(main_effect);
                // An Int32.MaxValue delay stops the effect from timing out; it is destroyed in the
                // completion callback below.
                toolEffect.delaySeconds = Int32.MaxValue;
            }
            GameObjectExtension.AddChild(GetDummy(ssi.MainEffect.DummyName), main_effect, false);
        }
        if (is_danqu)
        {
            AnimatorHelper.Play(animator, action_id, 0, null);
            playSkill_AddtionEffect(ssi, target, msgChannel, () =>
            {
                UnityEngine.Object.Destroy(main_effect);
                if (callback != null)
                {
                    callback.Invoke();
                }
            });
        }
        else
        {
            AnimatorHelper.Play(animator, action_id, 0, () =>
            {
                playSkill_Major(is_danqu, showQueue, target, msgChannel, callback);
            });
            playSkill_AddtionEffect(ssi, target, msgChannel, null);
        }
    }

    /// <summary>
    /// When type is true, the fighter faces movePos, plays Run, tweens there, switches to Idle,
    /// faces lookPose, then calls back. When type is false, it only turns to lookPose and returns
    /// to Idle before calling back.
    /// </summary>
    public void Flash(bool type, Vector3 movePos, Vector3 lookPose, Action callback = null)
    {
        if (type)
        {
            TweenHelper.LookTo(UnityMore.FindChild(gameObject, "figure"), movePos, 0, 0, () =>
            {
                AnimatorHelper.Play(animator, "Run");
                TweenHelper.MoveTo(gameObject, movePos, 0.25f, false, 0, (int arg) =>
                {
                    AnimatorHelper.Play(animator, "Idle");
                    TweenHelper.LookTo(UnityMore.FindChild(gameObject, "figure"), lookPose, 0, 0, () =>
                    {
                        if (callback != null)
                        {
                            callback.Invoke();
                        }
                    });
                }, 0);
            });
        }
        else
        {
            TweenHelper.LookTo(UnityMore.FindChild(gameObject, "figure"), lookPose, 0.1f, 0, (int arg) =>
            {
                AnimatorHelper.Play(animator, "Idle", 0.1f);
                if (callback != null)
                {
                    callback.Invoke();
                }
            }, 0);
        }
    }
    public override void SetNameLablePosition()
    {
        Vector3 screenpos;
        Camera cam;
        // The label anchor is projected through the special camera while isResetNameLable is set,
        // and through the fight camera otherwise.
        if (Battlefield.Instance.isResetNameLable)
        {
            cam = Battlefield.Instance.specialCamera.GetComponent<Camera>();
        }
        else
        {
            cam = Tool_FightCameraCtrl.Instance.GetCamera(); 
        }
        screenpos = cam.WorldToScreenPoint(dummyNameLabel.transform.position);
        // A negative z means the anchor is behind the camera, so the label is parked at x -10000,
        // off screen.
        if (screenpos.z < 0)
        {
            ui_actor_name.transform.localPosition = new Vector3(-10000, 0, 0);
        }
        else
        {
            // The battle name-label canvas is fetched once and cached in mCanvas_NameLabel.
            if (mCanvas_NameLabel == null)
            {
                mCanvas_NameLabel = UIManager.Instance.GetNameLable(UINameLableManager.NameLableType.Battle);
            }
            Vector3 localPos = Vector3.zero;
            // The screen point is mapped onto the canvas plane using the canvas's own world
            // camera, and z is forced to 0.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(mCanvas_NameLabel.transform as RectTransform,
                screenpos, mCanvas_NameLabel.GetComponent<Canvas>().worldCamera, out localPos);
            ui_actor_name.transform.position = new Vector3(localPos.x, localPos.y,0);
        }
    }
}
