/*
 * Shows the items a hero would return if decomposed, and sends the decompose request when the
 * player confirms. The hero id comes in as the first window parameter. On open, getDecomposeItem
 * totals item amounts from three sources: the forge steps of each opened equipment slot, the
 * hero's rune slots, and the talent resolve list. It returns them as a flat list of id/count
 * pairs, which is then regrouped into int[] pairs for the item list. Confirm only sends the hero
 * id; nothing local changes here.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Msg;

public class UI_Hero_Decompose : UIWindow
{
    [SerializeField]
    private GameObject mConfirmBtn;
    [SerializeField]
    private HMList mItemList;
    /// <summary>
    /// Both the preview in OnOpenWindow and the request in OnConfirmClick read this id, so it must
    /// be set by OnSetParamList beforehand.
    /// </summary>
    private int mHeroId;
    protected override void OnSetParent()
    {
        mParentType = UIParentEnum.BaseCanvas;
        base.OnSetParent();
    }
    protected override void OnSetParamList(params object[] objects)
    {
        // The first parameter must be a boxed int, or this cast throws.
        mHeroId = (int)objects[0];
    }

    protected override void OnOpenWindow()
    {
        base.OnOpenWindow();

        HMDataProvider itemListData = new HMDataProvider();
        List<int> itemDatas = getDecomposeItem(mHeroId);
        // Steps two entries at a time over the flat list. For example, [101, 3, 205, 1] becomes
        // {101, 3} and {205, 1}. This relies on getDecomposeItem always producing an even count.
        for (int i = 0; i < itemDatas.Count; i += 2)
        {
            int itemId = itemDatas[i];
            int count = itemDatas[i + 1];
            itemListData.Add(new int[] { itemId, count });
        }
        mItemList.SetData(itemListData);
    }


    protected override void OnRegistWindow()
    {
        UGUI_EventListener.Get(mConfirmBtn).onClick = OnConfirmClick;
    }
    protected override void OnUnRegistWindow()
    {
        UGUI_EventListener.Get(mConfirmBtn).onClick = null;
    }
    private void OnConfirmClick(GameObject go)
    {
        CS_DecomposeHero pack = new CS_DecomposeHero();
        pack.heroId = mHeroId;
        Session.Send(MsgCode.CS_HERO_DECOMPOSE, pack);
    }

    /// <summary>
    /// Totals item amounts per item id in itemDict, then flattens the totals into [id, count, id,
    /// count, ...].
    /// </summary>
    private List<int> getDecomposeItem(int heroId)
    {
        EquipCTable equipTable = SingletonGeneric<LoaderManager>.Instance.GetTable<EquipCTable>();
        HeroCTable heroTable = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>();
        HeroTalentCTable heroTalentTable = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroTalentCTable>();
        Dictionary<int, int> itemDict = new Dictionary<int, int>();
        int needItemId;
        int needItemValue;

        //读取装备消耗
        C_HeroInFo hero = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(heroId);
        List<EquipInFo> equipInfos = hero.EquipInfoList;
        for (int i = 0; i < equipInfos.Count; i++)
        {
            EquipInFo equipInfo = equipInfos[i];
            if (!equipInfo.IsOpen) continue;
            int currentEquipId = equipInfo.Id;
            int equipSystempId = equipInfo.EqpSeverID;
            // Walks the forge chain from the slot's initial equip along NextID, stopping at the
            // current equip, and adds the cost of every step passed. With chain A→B→C and current
            // C, the costs of A and B are counted but not C. If the chain ends (NextID -1) first,
            // the walk stops there.
            int originEquipId = hero.GetInitialEquip(equipSystempId);
            EquipCVO currentEquipCVO = equipTable.Get(originEquipId);
            while (currentEquipCVO != null && currentEquipCVO.Id != currentEquipId)
            {
                int needCount = currentEquipCVO.EquipForgeNeedIDList.Count;
                for (int j = 0; j < needCount; j++)
                {
                    needItemId = currentEquipCVO.EquipForgeNeedIDList[j];
                    needItemValue = currentEquipCVO.EquipForgeNeedValueList[j];
                    // An id of -1 marks an unused cost slot and is skipped.
                    if (needItemId != -1)
                    {
                        addItem(itemDict, needItemId, needItemValue);
                    }
                }
                currentEquipCVO = currentEquipCVO.NextID == -1 ? null : equipTable.Get(currentEquipCVO.NextID);
            }
        }

        //读出符文消耗
        foreach (var kvp in hero.RunePostionDic)
        {
            // Each rune slot contributes one of the item id stored as its value.
            needItemId = kvp.Value;
            addItem(itemDict, needItemId, 1);
        }

        //战力天赋消耗
        HeroTalentCVO heroTalentCVO = heroTalentTable.GetData(hero.Id, hero.HeroQulity);
        foreach (var item in heroTalentCVO.resolveGetList)
        {
            addItem(itemDict, item.Key, item.Value);
        }

        // Key and value are written back to back, so the result length is always even.
        List<int> result = new List<int>();
        foreach (var item in itemDict)
        {
            result.Add(item.Key);
            result.Add(item.Value);
        }

        return result;
    }

    /// <summary>
    /// Sums counts per item id. The same item coming from several sources ends up as one entry.
    /// </summary>
    private void addItem(Dictionary<int, int> itemDict, int itemId, int itemCount)
    {
        if (!itemDict.ContainsKey(itemId))
        {
            itemDict.Add(itemId, itemCount);
        }
        else
        {
            itemDict[itemId] += itemCount;
        }
    }

}
