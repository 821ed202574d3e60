/*
 * Parses a skill show row's effect, shake and music columns into the lists that SkillShowInfo
 * exposes. FliterData first builds the main effect, then the additional and hit effects. Each
 * '|'-separated effect entry is paired with the delay at the same position. The shake and music
 * lists are sized by the number of raw hit segments. EffectInfo holds one name:dummy pair with its
 * delay and can preload its effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillShowCVO : IRow
{
    public int Id;
    public string ActionID;
    public int AddtionEffectType;
    public string MainEffect;
    public string AddtionEffect;
    public string HitEffect;
    public string AddtionEffectDelay;
    public string HitEffectDelay;
    public string Shake;
    public string Music;


    public EffectInfo _MainEffect;
    public List<EffectInfo> _AddtionEffect = new List<EffectInfo>();
    public List<EffectInfo> _HitEffect = new List<EffectInfo>();
    public List<int> _Shake = new List<int>();
    public List<string> _Music = new List<string>();

    public override int getKey()
    {
        return Id;
    }

    private void FliterEffectInfo(string value, string delay, List<EffectInfo> tempList)
    {
        string[] valueArr = value.Split('|');
        string[] delayArr = delay == null ? null : delay.Split('|');
        for (int i = 0; i < valueArr.Length; i++)
        {
            string str = valueArr[i].Trim();
            if (str != string.Empty && str != "-1")
            {
                // Example: value "fxA:D1|-1|fxB:D2" with delay "0.2|0.5" gives fxA at 0.2 and fxB
                // at 0, because index 2 lies past the two delays. A null or blank delay also
                // becomes 0.
                string delayStr = delay == null ? "0" : (delayArr.Length <= i ? "0" : delayArr[i].Trim());
                if (delayStr == string.Empty)
                {
                    delayStr = "0";
                }
                EffectInfo effectInfo = new EffectInfo(str, delayStr);

                // Invalid is true only for entries that parsed both a name and a dummy, so entries
                // without a colon are logged and dropped.
                if (effectInfo.Invalid)
                {
                    tempList.Add(effectInfo);
                }
                else
                {
                    Debug.LogError("[SkillShow] AddtionEffect 配置错误:  ID:" + this.Id);
                }
            }
        }
    }

    public override void FliterData()
    {
        //如果主特效有问题那也无法释放技能
        if (MainEffect != string.Empty && MainEffect != "-1")
        {
            // The main effect is kept even without a colon, in which case it has an empty name and
            // the Dummy5 node. It stays null when the column is empty or "-1".
            _MainEffect = new EffectInfo(MainEffect, "0");
        }
       
        FliterEffectInfo(AddtionEffect,AddtionEffectDelay,_AddtionEffect);

        FliterEffectInfo(HitEffect, HitEffectDelay, _HitEffect);

        // Counts every hit segment, including "-1" or blank ones, so shake and music stay aligned
        // by position with the raw hit column.
        int length = HitEffect.Split('|').Length;

        List<int> shakeCSV = ConvertHelper.ConverStringToIntegerList(Shake, '|');
        string[] MusicCSV = ConvertHelper.ConverStringToArrary(Music, '|');
        for(int i=0;i<length; i++)
        {
            //抖屏不配置数量也没错
            if (shakeCSV.Count <= i)
            {
                _Shake.Add(0);
            }
            else
            {
                int shakeCSVValue = shakeCSV[i];

                // Shake values are clamped to 0..2. Example: "5|-2" with three hit segments gives
                // 2, 0, 0.
                if (shakeCSVValue <0)
                {
                    shakeCSVValue = 0;
                }
                if (shakeCSVValue > 2)
                {
                    shakeCSVValue = 2;
                }
                _Shake.Add(shakeCSVValue);
            }
            //假如远古配置有问题 音效会使用空 配置策划会看到空的问题
            if (MusicCSV.Length <= i)
            {
                _Music.Add("-1");
            }
            else
            {
                string musicValue = MusicCSV[i];
                _Music.Add(musicValue);
            }
            
        }

    }
}

public class EffectInfo
{
    public string EffectName = string.Empty;
    public string DummyName = "Dummy5";
    public float delay;
    private bool isInvalid = false;

    public EffectInfo(string info, string delayInfo)
    {
        // Needs at least a name and a dummy separated by ':', and parts after the second are
        // ignored. With fewer parts, every field keeps its default.
        var tmpElement = info.Split(':');
        if (tmpElement.Length < 2)
        {
            return;
        }
        EffectName = tmpElement[0];
        DummyName = tmpElement[1];
        // Parsed with InvariantCulture, so a non-numeric delay throws.
        delay = float.Parse(delayInfo, System.Globalization.CultureInfo.InvariantCulture);


        isInvalid = true;
    }

    public bool Invalid
    {
        get { return this.isInvalid; }
    }

    public void Preload()
    {
        SingletonGeneric<ResMan>.Instance.PreloadEffect_FightHero(this.EffectName);
    }
}
