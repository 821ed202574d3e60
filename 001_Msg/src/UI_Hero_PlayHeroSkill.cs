/*
 * Plays a hero's skill as a chain of animator actions and effects: the start show, then the major
 * shows, then the end show. After that the animator cross-fades to Idle and the callback stored by
 * SetInfo runs. Each stage hands a continuation to the next, so completion depends on
 * AnimatorHelper, DelayHelper and TweenHelper invoking the callbacks given to them. SetInfo must
 * run first, since every stage reads the stored animator and hero info. Delayed callbacks check
 * isDestroyer before touching the transform, so a hero removed mid-skill stops spawning effects.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

public class UI_Hero_PlayHeroSkill : MonoBehaviour
{
    /// <summary>
    /// Zero makes every Play and CrossFade here switch state without blending.
    /// </summary>
    const float SKILL_CROSS_TIME = 0f;          //动画过渡时间

    Animator animator;
    C_HeroInFo heroinfo;
    /// <summary>
    /// Runs after the end show, and only if an animator is still assigned at that point.
    /// </summary>
    Action endskillshowCallback;

    public void SetInfo(C_HeroInFo info, Animator _animator, Action callback)
    {
        heroinfo = info;
        animator = _animator;
        endskillshowCallback = callback;
    }

    /// <summary>
    /// 表现死亡
    /// </summary>
    bool isDestroyer()
    {
        // this == null uses Unity's overloaded comparison, which is true once the component is
        // destroyed; a disabled component also counts as gone.
        return this == null || !isActiveAndEnabled || gameObject == null;
    }

    GameObject GetDummy(string dummyName)
    {
        // Resolves the dummy path for the hero's DummyType. A path missing from the hierarchy
        // falls back to the hero's own transform, and a destroyed hero yields null.
        var path = DummyHelper.GetDummyPath(dummyName, heroinfo.DummyType);
        if (isDestroyer()) { return null; }
        var dummy = gameObject.transform.Find(path);
        if (dummy == null) { dummy = transform; }
        return dummy.gameObject;
    }


    /// <summary>
    /// 播放技能
    /// </summary>
    public void Skill_Use_S(SkillInfo skillInfo)
    {
        // When either lookup gives null, playSkill_StartEnd treats that stage as finished.
        var start = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skillInfo.StartShow);    //起始
        var end = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skillInfo.EndShow);        //结束

        Channel showQueue = new Channel();
        bool is_danqu = false;
        // Type 1 queues only the first major show and marks single-target play, type 2 queues
        // every entry in order, and type 3 queues the first entry. Any other type leaves the queue
        // empty, so the major stage completes at once.
        switch (skillInfo.MajorShowType)
        {
            case 1:             //单体
                is_danqu = true;
                SkillShowInfo actShow = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skillInfo.MajorShow[0]);
                showQueue.Write(actShow);
                break;
            case 2:
                for (int i = 0; i < skillInfo.MajorShow.Count; i++)         //普攻
                {
                    var show = skillInfo.MajorShow[i];
                    var skillShowInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(show);
                    showQueue.Write(skillShowInfo);
                }
                break;
            case 3:             //群体
                var bindActionIDShow = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillShow(skillInfo.MajorShow[0]);
                showQueue.Write(bindActionIDShow);
                break;
        }

        // The nested continuations enforce the order start, major, end; a stage that never calls
        // back halts everything after it.
        playSkill_StartEnd(start, () =>
        {
            playSkill_Major(is_danqu, showQueue, () =>
            {
                playSkill_StartEnd(end, () =>
                {
                    // Both the Idle cross-fade and the final callback are skipped when no animator
                    // is set.
                    if (animator != null)
                    {
                        animator.CrossFade("Idle", SKILL_CROSS_TIME);
                        if (endskillshowCallback != null)
                        {
                            endskillshowCallback();
                        }
                    }
                });
            });
        });
    }

    /// <summary>
    /// 播放技能（开始和结束）
    /// </summary>
    private void playSkill_StartEnd(SkillShowInfo startOrEnd, Action callback)
    {
        //起始的URL为空
        if (startOrEnd == null)
        {
            // A null show counts as already finished, so control passes straight on.
            if (callback != null)
            {
                callback();
            }
            return;
        }
        //播放动作
        var act = startOrEnd.ActionId;
        
        // Without an animator this returns before playing or calling back, so the chain stops
        // here.
        if (animator == null) {
            return;
        }
        // The callback goes to AnimatorHelper.Play, so the next stage waits on this action. The
        // effect below is attached right after, independent of that callback.
        AnimatorHelper.Play(animator , act, SKILL_CROSS_TIME , callback);
        //播放特效
        if (startOrEnd.MainEffect != null)
        {
            var effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(startOrEnd.MainEffect.EffectName);
            GetDummy(startOrEnd.MainEffect.DummyName).AddChild(effect);
        }
    }

    /// <summary>
    /// 播放具体技能动作（动作可以有多个，动作是否循环是有单个动作决定的）
    /// </summary>
    void playSkill_Major(bool is_danqu, Channel showQueue, Action callback)
    {
        // An empty queue ends the major stage; in multi-show play this is also where the recursion
        // stops after the last action.
        if (showQueue.Count <= 0)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        // Each call consumes one queued show.
        SkillShowInfo showInfo = showQueue.Read<SkillShowInfo>();
        string action = showInfo.ActionId;
        //主动作特效
        GameObject main_effect = null;
        if (showInfo.MainEffect != null)
        {
            main_effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(showInfo.MainEffect.EffectName);
            GetDummy(showInfo.MainEffect.DummyName).AddChild(main_effect);
        }
        // In single-target play the action is started without a callback, and the stage ends when
        // the additional effects report done, destroying the main effect then. Otherwise each
        // action's completion recurses into the next show, so three queued shows play back to
        // back. In that path their additional effects fire with no callback.
        if (is_danqu) {
            AnimatorHelper.Play(animator, action, SKILL_CROSS_TIME);
            playSkill_AddtionEffect(showInfo, () => {
                Destroy(main_effect);
                if (callback != null)
                {
                    callback();
                }
            });
        } else {
            AnimatorHelper.Play(animator, action, SKILL_CROSS_TIME, () =>
            {
                playSkill_Major(is_danqu, showQueue, callback);
            });
            playSkill_AddtionEffect(showInfo, null);
        }
    }

    /// <summary>
    /// 播放附加的动作或者特效
    /// </summary>
    void playSkill_AddtionEffect(SkillShowInfo show, Action callback)
    {
        // With no additional effects, only the hit delay is waited out before calling back.
        if (show.AddtionEffect.Count <= 0)
        {
            onlyPlayHitEffect(show, callback);//播放受击的动画
            return;
        }
        // A shared countdown: each finished effect decrements it, and the callback fires when it
        // hits zero. With two effects, it runs after whichever finishes second.
        int remaining = show.AddtionEffect.Count;
        switch (show.AddtionEffectType)
        {
            // Type -1 plays nothing and does not call the callback.
            case -1:
                break;
            case 1:     //从起始（玩家）-->固定（敌人）-->结束（玩家）
                // Assumes HitEffect and Music have at least as many entries as AddtionEffect,
                // since all three are read at the same index.
                for (int i = 0; i < show.AddtionEffect.Count; i++)
                {
                    var effectInfo_Add = show.AddtionEffect[i];
                    var effectInfo_Hit = show.HitEffect[i];
                    var music_Hit = show.Music[i];
                    //添加的特效延迟时候
                    DelayHelper.DelayDo(effectInfo_Add.delay, () =>
                    {
                        //直接冷却或者方式是普攻
                        if (isDestroyer()) { return; }
                        var effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(effectInfo_Add.EffectName);
                        effect.transform.position = GetDummy(effectInfo_Add.DummyName).transform.position;

                        // The flight target is a fixed 10 units to the hero's left.
                        Vector3 target_pos = transform.position + Vector3.left * 10;
                        effect.transform.LookAt(target_pos);

                        TweenHelper.MoveBy(effect, target_pos, 20, false, 0, args =>
                        {
                            //2.飞行特效到达目标后播放 受击的动作或者特效
                            EffectInfo ei = args[0] as EffectInfo;
                            GameObject go = args[1] as GameObject;
                            //目标的 特效受击
                            Destroy(go);
                            // args holds the hit effect, the flying object and the hit sound, in
                            // the order packed below.
                            playOneHitEffect(ei, (string)args[2]);
                            //播放结束
                            if (callback != null && --remaining == 0)
                            {
                                callback();
                            }
                        }, new object[] { effectInfo_Hit, effect, music_Hit });
                    });
                }
                break;
            // Each effect is placed 2 units left of the hero, and onlyPlayHitEffect is started
            // without a callback. The countdown drops as soon as the effect is placed.
            case 3:     //固定位置 脚边 2个特效
                for (int i = 0; i < show.AddtionEffect.Count; i++)
                {
                    var effectInfo = show.AddtionEffect[i];
                    DelayHelper.DelayDo(effectInfo.delay, () =>
                    {
                        //直接冷却或者方式是普攻
                        if (isDestroyer()) { return; }
                        var effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(effectInfo.EffectName);
                        effect.transform.position = transform.position + Vector3.left * 2;

                        //目标的 特效受击
                        onlyPlayHitEffect(show);
                        //播放结束
                        if (callback != null && --remaining == 0)
                        {
                            callback();
                        }
                    });
                }
                break;
            case 4:     //全体  定点播放 （全体效果特效要比 受击 延迟一会（锤子砸 变成 锤子砸在地上 然后 别人 烟雾升起））
                for (int i = 0; i < show.AddtionEffect.Count; i++)
                {
                    var info = show.AddtionEffect[i];
                    // The additional-effect entry itself goes through playOneHitEffect, which
                    // waits its delay again. An entry with delay 0.5 therefore appears after about
                    // 1.0 second, while the countdown drops at 0.5.
                    DelayHelper.DelayDo<object[]>(info.delay, objs =>
                    {
                        //直接冷却或者方式是普攻
                        if (isDestroyer()) { return; }
                        //目标的 特效受击
                        EffectInfo ei = objs[0] as EffectInfo;
                        playOneHitEffect(ei, null);
                        //播放结束
                        if (callback != null && --remaining == 0)
                        {
                            callback();
                        }
                    }, new object[] { info });
                }
                break;
            // Reads only the first entry of each list, so one flying effect is played however many
            // are configured.
            case 5:     //群体1v1 从起始（玩家）-->固定（敌人）-->结束（玩家）
                {
                    //此类特效要区分左右攻击者，右边的攻击飞向左边
                    var effectInfo_Add = show.AddtionEffect[0];
                    var effectInfo_Hit = show.HitEffect[0];
                    var music_Hit = show.Music[0];
                    //添加的特效延迟时候
                    DelayHelper.DelayDo(effectInfo_Add.delay, () =>
                    {
                        //直接冷却或者方式是普攻
                        if (isDestroyer()) { return; }
                        var effect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(effectInfo_Add.EffectName);
                        playPingPang(effectInfo_Add, effectInfo_Hit, music_Hit, effect, callback);
                    });
                    break;
                }

            // Unknown types finish immediately.
            default:
                if (callback != null)
                {
                    callback();
                }
                break;

        }
    }

    /// <summary>
    /// Places the flying effect at the dummy and tweens it toward the dummy's position. On arrival
    /// it plays the hit effect and sound, calls back, then destroys the flying object.
    /// </summary>
    void playPingPang(EffectInfo effectInfo_Add, EffectInfo effectInfo_Hit, string music_hit, GameObject effectFly, Action callback)
    {
        effectFly.transform.position = GetDummy(effectInfo_Add.DummyName).transform.position;

        Vector3 target_pos = GetDummy(effectInfo_Add.DummyName).transform.position;
        effectFly.transform.LookAt(target_pos);

        TweenHelper.MoveBy(effectFly, target_pos, 20, false, 0, args =>
        {
            //2.飞行特效到达目标后播放 受击的动作或者特效
            EffectInfo ei = args[0] as EffectInfo;
            GameObject go = args[1] as GameObject;
            var music = (string)args[2];
            playOneHitEffect(ei, music);
            //播放结束
            if (callback != null)
            {
                callback();
            }
            Destroy(go);
        }, new object[] { effectInfo_Hit, effectFly, music_hit });
    }


    /// <summary>
    /// 播放单个受击动作或者特效
    /// </summary>
    void playOneHitEffect(EffectInfo ei, string musicName)
    {
        // A null hit effect plays nothing.
        if (ei == null) { return; }
        float delay = ei.delay;
        DelayHelper.DelayDo(delay, () =>
        {
            if (isDestroyer()) { return; }
            //目标受击
            GameObject go = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(ei.EffectName);
            if (musicName != null)
            {
                // A sound plays only when a name is given; type 4 passes null.
                AudioManager.Instance.Play__Sound(musicName, true);
            }
            // Hit effects are spawned 3 units left of this hero.
            go.transform.position = transform.position - new Vector3(3, 0, 0);
        });
    }

    /// <summary>
    /// 只播放受击（现在大部分受击都没有特效，只有一个动作)
    /// </summary>
    void onlyPlayHitEffect(SkillShowInfo show, Action callback = null)
    {
        // Waits for the delay of the last HitEffect entry, or zero when the list is empty; no hit
        // effect is spawned here.
        List<EffectInfo> effectList = show.HitEffect;
        float maxDelay = 0;
        if (effectList.Count > 0)
        {
            for (int i = 0; i < effectList.Count; i++)
            {
                var effectInfo = effectList[i];
                maxDelay = effectInfo.delay;
            }
        }
        DelayHelper.DelayDo(maxDelay, () =>
        {
            //直接冷却或者方式是普攻
            if (isDestroyer()) { return; }
            //目标的 特效受击
            //播放结束
            if (callback != null)
            {
                callback();
            }
        });
    }
}
