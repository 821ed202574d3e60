/*
 * Shows shield buffs on a fighting hero as one shared base effect attached to a dummy of the hero,
 * with one child effect for each active shield buff. Adding and removing both end in updateBuff.
 * It spaces the children evenly around the Y axis or, once none remain, destroys the base so that
 * the next add builds it again.
 */
using UnityEngine;

public class BuffShieldEffect
{
    private FightHero fightHero;
    private GameObject baseShieldEffect;
    private BetterList<GameObject> childEffectList = new BetterList<GameObject>();


    public BuffShieldEffect(FightHero _fightHero)
    {
        fightHero = _fightHero;
    }

    /// <summary>
    /// Returns false without changing anything when the shield key is empty or "-1". Otherwise it
    /// adds a child, so adding the same shield key twice gives two children with that name.
    /// </summary>
    public bool buff_add_effect(int buffID, SkillElementInfo buffInfo)
    {
        if (!string.IsNullOrEmpty(buffInfo.BuffShield) && buffInfo.BuffShield != "-1")
        {
            //加载主要shield buff
            if (baseShieldEffect == null)
            {
                // The base is built only while none exists, so its effect, dummy and name come
                // from whichever shield buff arrives first, and later buffs reuse it.
                baseShieldEffect = ResMan.Instance.LoadEffect_FightHero(buffInfo.BuffEffect);
                baseShieldEffect.name = "shield_buff_effect_" + buffID;
                fightHero.GetDummy(buffInfo.BuffEffectDummy).AddChild(baseShieldEffect, false);
            }

            //开始创建子buff
            GameObject childEffect = ResMan.Instance.LoadEffect_FightHero(buffInfo.BuffShield);
            // The child is named by its shield key because buff_remove_effect finds it by that
            // name, not by buffID.
            childEffect.name = buffInfo.BuffShield;
            baseShieldEffect.AddChild(childEffect, false);

            //重新排列
            childEffectList.Add(childEffect);
            updateBuff();
            
            return true;//成功了
        }
        else//不是所有小buff都带shield来着
        {
            return false;//没处理
        }
    }

    public bool buff_remove_effect(int buffID, SkillElementInfo buffInfo)
    {
        if (!string.IsNullOrEmpty(buffInfo.BuffShield) && buffInfo.BuffShield != "-1")
        {
            //查找buff
            int removeID = -1;
            // Takes the first child whose name matches, so with duplicate keys the earliest one
            // added is removed.
            for (int i=0;i<childEffectList.size;i++)
            {
                if (childEffectList[i].name == buffInfo.BuffShield)
                {
                    removeID = i;
                    break;
                }
            }
            if (removeID == -1)//没找到，有问题
            {
                Logger.LogError("can not remove shield buff:" + buffID);
                return false;
            }
            //删除小buff
            GameObject removeObj = childEffectList[removeID];
            GameObject.Destroy(removeObj);

            //移除
            childEffectList.RemoveAt(removeID);

            //重新排列
            updateBuff();

            return true;//成功了
        }
        else//不是带shield的要删除特效，不用管了
        {
            return false;//没处理
        }
    }

    private void updateBuff()
    {
        if (childEffectList.size == 0)//没有遗留特效了,可以整体删除
        {
            // Clearing the field here is what makes the next buff_add_effect create a fresh base.
            GameObject.DestroyImmediate(baseShieldEffect);
            baseShieldEffect = null;
        }
        else
        {
            //刷新列表
            float addAngle = 360f / childEffectList.size;
            // Only the Y angle changes. With three children, addAngle is 120, so they sit at 0,
            // 120 and 240; after one is removed, the two left move to 0 and 180.
            for (int i = 0; i < childEffectList.size; i++)
            {
                GameObject showChildEffect = childEffectList[i];
                Vector3 eulerAngle = showChildEffect.transform.localEulerAngles;
                eulerAngle.y = i * addAngle;
                showChildEffect.transform.localEulerAngles = eulerAngle;
            }
        }
    }
}
