/*
 * Read-only view of one skill show row. SetInfo fetches the row from SkillShowCTable by id and
 * must come before Preload or any property. The lists it returns are the row's own.
 */
using System.Collections.Generic;

public class SkillShowInfo
{
    SkillShowCVO skillShowCvo;

    public void Preload()
    {
        // The main effect is null when its column was empty or "-1", hence this check. The
        // additional and hit lists hold only entries that parsed.
        if (MainEffect != null)
        {
            MainEffect.Preload();
        }

        foreach (var effectInfo in AddtionEffect)
        {
            effectInfo.Preload();
        }

        foreach (var effectInfo in HitEffect)
        {
            effectInfo.Preload();
        }
    }

    public void SetInfo(int id)
    {
        skillShowCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<SkillShowCTable>().Get(id);
    }

    public int ID
    {
        get { return skillShowCvo.Id; }
    }

    public string ActionId
    {
        get { return skillShowCvo.ActionID; }
    }

    public EffectInfo MainEffect
    {
        get { return skillShowCvo._MainEffect; }
    }

    public int AddtionEffectType
    {
        get { return skillShowCvo.AddtionEffectType; }
    }

    public List<EffectInfo> AddtionEffect
    {
      get { return skillShowCvo._AddtionEffect; }
    }

    public List<EffectInfo> HitEffect
    {
        get { return skillShowCvo._HitEffect; }
    }

    public List<int> Shake
    {
        get { return skillShowCvo._Shake; }
    }

    public List<string> Music
    {
        get { return skillShowCvo._Music; }
    }
}
