/*
 * Builds localized display text and drives small UI widgets for a game client. Task descriptions,
 * item names, skill texts and rank or reward labels are made by looking up language keys through
 * ResMan and filling "%1", "%2" and "%3" placeholders. Item names are wrapped in rich-text colour
 * tags chosen by item colour. Image-based counters (stars, power digits, rank digits, tower
 * floors) pick a star or number sprite for each slot or digit. Layout helpers size scroll content,
 * reuse or instantiate prefab components, and slide list entries into place with DOTween. The
 * list-based slide shares one static tween list, so each call stops the tweens started by the
 * previous call.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using TableTool;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Apart from the tween list declared at the end, the class holds no state. Every member is static
/// and reads tables through ResMan.Instance, ClientDateBase or the LoaderManager singleton.
/// </summary>
public static class UI_Behaviour_Helper
{
    #region 可替换文字的通用方法
    //装备位置中文转换
    private static string GetEquipPositionChineseNameByID(int PositionId)
    {
        string chinesename = string.Empty;
        // Maps an equipment slot id to its localized slot name through keys Task1032 to Task1039,
        // one for each of the eight HeroEquipType slots. Any other id returns an empty string.
        // GetTaskName uses this for conditions 2004, 2009, 2015 and 2016.
        switch (PositionId)
        {
            case (int)HeroEquipType.e_equip_one_1:        //装备位置一

                chinesename = ResMan.Instance.LoadCSV_Language("Task1032");//武器

                break;

            case (int)HeroEquipType.e_equip_two_2://装备位置2

                chinesename = ResMan.Instance.LoadCSV_Language("Task1033");//腰带

                break;

            case (int)HeroEquipType.e_equip_three_3://装备位置3

                chinesename = ResMan.Instance.LoadCSV_Language("Task1034");//衣服


                break;

            case (int)HeroEquipType.e_equip_four_4://装备位置4

                chinesename = ResMan.Instance.LoadCSV_Language("Task1035");//鞋

                break;

            case (int)HeroEquipType.e_equip_five_5://装备位置5

                chinesename = ResMan.Instance.LoadCSV_Language("Task1036");//手套

                break;

            case (int)HeroEquipType.e_equip_six_6://装备位置6

                chinesename = ResMan.Instance.LoadCSV_Language("Task1037");//胸针

                break;

            case (int)HeroEquipType.e_equip_seven_7://装备位置7

                chinesename = ResMan.Instance.LoadCSV_Language("Task1038");//铠甲

                break;

            case (int)HeroEquipType.e_equip_eight_8://装备位置8

                chinesename = ResMan.Instance.LoadCSV_Language("Task1039");//戒指
                break;
        }
        return chinesename;
    }

    /// <summary>
    /// 通过宝石id获取宝石类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private static string GetGemTypeLanguageById(int type)
    {
        string typeString = string.Empty;
        // Only gem types 2 to 5 have a name (keys Task1040 to Task1043). Type 1 or any other value
        // leaves the string empty, so a task placeholder filled from it is replaced with nothing.
        switch (type)
        {
            case 2:
                typeString = ResMan.Instance.LoadCSV_Language("Task1040");//飞行

                break;
            case 3:
                typeString = ResMan.Instance.LoadCSV_Language("Task1041");//冰雪

                break;

            case 4:
                typeString = ResMan.Instance.LoadCSV_Language("Task1042");//野性

                break;

            case 5:
                typeString = ResMan.Instance.LoadCSV_Language("Task1043");//神秘
                break;


        }
        return typeString;
    }
    /// <summary>
    /// 通过英雄type获取英雄等级
    /// </summary>
    public static string GetHeroQualityLanguageById(int type)
    {
        string typeString = string.Empty;
        // Works in bands of five: 5 or less gives Task1044, 6–10 gives Task1045, 11–15 gives
        // Task1046 and 16–20 gives Task1047. A value of 21 or more matches no branch and returns
        // empty. Zero and negative values fall into the first band.
        if (type < 6) typeString = ResMan.Instance.LoadCSV_Language("Task1044");//C
        else if (type >= 6 && type < 11)
            typeString = ResMan.Instance.LoadCSV_Language("Task1045");//B
        else if (type >= 11 && type < 16)
            typeString = ResMan.Instance.LoadCSV_Language("Task1046");//A
        else if (type >= 16 && type < 21)
            typeString = ResMan.Instance.LoadCSV_Language("Task1047");//S

        return typeString;
    }

    /// <summary>
    /// 通过道具type获取道具类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private static string GetNameByItemType(int type)
    {
        string typeString = string.Empty;
        // Item categories 1 to 4 map to keys Task1027 to Task1030; every other type gives an empty
        // string.
        switch (type)
        {
            case 1:
                typeString = ResMan.Instance.LoadCSV_Language("Task1027");//升星道具
                break;
            case 2:
                typeString = ResMan.Instance.LoadCSV_Language("Task1028");//装备
                break;
            case 3:
                typeString = ResMan.Instance.LoadCSV_Language("Task1029");//宝石
                break;
            case 4:
                typeString = ResMan.Instance.LoadCSV_Language("Task1030");//符文
                break;
        }
        return typeString;
    }

    /// <summary>
    /// 通过货币type获取道具类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private static string GetNameByCurrencyType(int type)
    {
        string typeString = string.Empty;
        // Currency type n from 1 to 18 maps to key Task(1008 + n); for example, type 5 gives
        // Task1013. Anything outside that range yields empty. GetTaskName uses this for condition
        // 1002, where ConditionValue[1] holds the currency type.
        switch (type)
        {
            case 1:
                typeString = ResMan.Instance.LoadCSV_Language("Task1009");//空晶石
                break;
            case 2:
                typeString = ResMan.Instance.LoadCSV_Language("Task1010");//灵魂碎片
                break;
            case 3:
                typeString = ResMan.Instance.LoadCSV_Language("Task1011");//宝石碎片
                break;
            case 4:
                typeString = ResMan.Instance.LoadCSV_Language("Task1012");//宝石
                break;
            case 5:
                typeString = ResMan.Instance.LoadCSV_Language("Task1013");//金币
                break;
            case 6:
                typeString = ResMan.Instance.LoadCSV_Language("Task1014");//魔力结晶
                break;
            case 7:
                typeString = ResMan.Instance.LoadCSV_Language("Task1015");//代币
                break;
            case 8:
                typeString = ResMan.Instance.LoadCSV_Language("Task1016");//花边币
                break;
            case 9:
                typeString = ResMan.Instance.LoadCSV_Language("Task1017");//聊天条数
                break;
            case 10:
                typeString = ResMan.Instance.LoadCSV_Language("Task1018");//符文石
                break;
            case 11:
                typeString = ResMan.Instance.LoadCSV_Language("Task1019");//耐力
                break;
            case 12:
                typeString = ResMan.Instance.LoadCSV_Language("Task1020");//活动货币
                break;
            case 13:
                typeString = ResMan.Instance.LoadCSV_Language("Task1021");//友情值
                break;
            case 14:
                typeString = ResMan.Instance.LoadCSV_Language("Task1022");//黄币reward 點數
                break;
            case 15:
                typeString = ResMan.Instance.LoadCSV_Language("Task1023");//粉币
                break;
            case 16:
                typeString = ResMan.Instance.LoadCSV_Language("Task1024");//红币
                break;
            case 17:
                typeString = ResMan.Instance.LoadCSV_Language("Task1025");//英雄碎片
                break;
            case 18:
                typeString = ResMan.Instance.LoadCSV_Language("Task1026");//英雄卡
                break;

        }
        return typeString;
    }
    #endregion

    /// <summary>
    /// Builds a task's display text from its TaskDes language key in three passes. The first pass
    /// fills %1. The second fills %2 when there are at least two condition values. The third fills
    /// %3 when there are exactly three. Which table lookup feeds each placeholder depends on
    /// TaskCondition, and the result is whatever text is left after the replacements.
    /// </summary>
    public static string GetTaskName(TaskInfo Cache_TaskInfo, bool forceNotTransfer = false)
    {
        // forceNotTransfer is passed unchanged as the third argument of LoadCSV_Language, the same
        // as the forceNotTransferN flag in the item helpers below.
        string string_name = ResMan.Instance.LoadCSV_Language(Cache_TaskInfo.TaskDes, false, forceNotTransfer);

        #region 替换文字
        //替换第一个
        if (Cache_TaskInfo.TaskCondition == 1006)
        {
            // For condition 1006, %1 becomes the localized name of the scene NPC; its name key is
            // looked up by NpcId, then localized.
            var npcName = ResMan.Instance.LoadCSV_Language(ResMan.Instance.LoadCSV_ScenceNpcName(Cache_TaskInfo.NpcId));
            string_name = string_name.Replace("%1", npcName);
        }
        else if (Cache_TaskInfo.TaskCondition == 2018)
        {
            //do nothing
        }
        else if (Cache_TaskInfo.TaskCondition == 2021)
        {
            // For condition 2021, %1 becomes the story section name found through
            // ConditionValue[1]. The second pass later puts ConditionValue[0] into %2.
            var sectionStory = ClientDateBase.Instance().StoryData.GetPerStoryData(Cache_TaskInfo.ConditionValue[1]);
            var sectionName = ResMan.Instance.LoadCSV_Language(sectionStory.SectioInfo.Name);
            string_name = string_name.Replace("%1", sectionName);
        }
        else
        {
            // By default %1 is the raw first condition value. For example, ConditionValue {30}
            // turns "Win %1 battles" into "Win 30 battles". This needs at least one condition
            // value.
            string_name = string_name.Replace("%1", Cache_TaskInfo.ConditionValue[0].ToString());
        }


        //替换第二个
        if (Cache_TaskInfo.ConditionValue.Count >= 2)
        {
            // This pass runs only with two or more condition values. Condition 1003 writes nothing
            // here; its %2 is filled in the third pass from ConditionValue[2].
            switch (Cache_TaskInfo.TaskCondition)
            {
                case 1002:
                    string_name = string_name.Replace("%2", GetNameByCurrencyType(Cache_TaskInfo.ConditionValue[1]));
                    break;

                case 1003:
                    break;

                case 1004:
                    // For condition 1004, ConditionValue[1] is an item id, and %2 gets the name
                    // returned by GetItemName(true) on that item's table record.
                    string_name = string_name.Replace("%2", ResMan.Instance.LoadCSV_ItemInfo(Cache_TaskInfo.ConditionValue[1]).GetItemName(true));
                    break;
                //ConditionValue[1],0代表未镶嵌，1代表已镶嵌
                case 2001:
                    // For condition 2001, a value of 0 selects the Task1048 text and any other
                    // value selects Task1049.
                    string mosaic = Cache_TaskInfo.ConditionValue[1] == 0 ? ResMan.Instance.LoadCSV_Language("Task1048") : ResMan.Instance.LoadCSV_Language("Task1049");
                    string_name = string_name.Replace("%2", mosaic);


                    break;
                //宝石转盘宝石品质，conditionValue 1
                case 2002:

                    string quality = string.Empty;
                    // Worked examples for condition 2002. drawLevel 7 falls in the Task1045 band
                    // and shows 7 % 5 = 2. drawLevel 10 gives 0, which becomes 5, so the top of
                    // each band shows as 5. drawLevel 3 is below 6 and shows 3 unchanged. The
                    // level replaces any %1 inside the quality text before that text fills %2.
                    int drawLevel = Cache_TaskInfo.ConditionValue[1];
                    quality = GetHeroQualityLanguageById(drawLevel);

                    int showLevel = drawLevel >= 6 ? drawLevel % 5 : drawLevel;
                    if (showLevel == 0)
                        showLevel = 5;

                    string_name = string_name.Replace("%2", quality.Replace("%1", showLevel.ToString()));
                    break;

                case 2004:
                    // Conditions 2004 and 2009 put the slot name from ConditionValue[2] into %2
                    // here. The third pass puts ConditionValue[1] into %3, so these conditions
                    // read three values.
                    string_name = string_name.Replace("%2", GetEquipPositionChineseNameByID(Cache_TaskInfo.ConditionValue[2]));
                    break;


                case 2005:
                    string_name = string_name.Replace("%2", GetGemTypeLanguageById(Cache_TaskInfo.ConditionValue[1]));
                    break;

                case 2009:
                    string_name = string_name.Replace("%2", GetEquipPositionChineseNameByID(Cache_TaskInfo.ConditionValue[2]));
                    break;

                case 2010:
                    string storyName = string.Empty;
                    // For condition 2010, the story name is looked up only for TaskType 1 or 3.
                    // Other task types replace %2 with an empty string.
                    if (Cache_TaskInfo.TaskType == 3 || Cache_TaskInfo.TaskType == 1)
                        storyName = GetStoryNameByStoryEventInfo(Cache_TaskInfo.ConditionValue[1]);
                    string_name = string_name.Replace("%2", storyName);
                    break;

                case 2013:
                    // Conditions 2013, 2014, 2015, 2016 and 2019 all put the Name of the hero
                    // record for ConditionValue[1] into %2. In the third pass, 2015 and 2016 add
                    // an equipment slot name as %3, and 2019 adds a skill name as %3.
                    var tempHeroForLevelUp = ResMan.Instance.LoadCSV_HeroInfo(Cache_TaskInfo.ConditionValue[1]);
                    string_name = string_name.Replace("%2", tempHeroForLevelUp.Name);
                    break;

                case 2014:
                    var tempHeroForOther = ResMan.Instance.LoadCSV_HeroInfo(Cache_TaskInfo.ConditionValue[1]);
                    string_name = string_name.Replace("%2", tempHeroForOther.Name);
                    break;

                case 2015:
                    var tempHeroForStarUp = ResMan.Instance.LoadCSV_HeroInfo(Cache_TaskInfo.ConditionValue[1]);
                    string_name = string_name.Replace("%2", tempHeroForStarUp.Name);

                    break;
                case 2016:
                    var tempHeroForEquip = ResMan.Instance.LoadCSV_HeroInfo(Cache_TaskInfo.ConditionValue[1]);
                    string_name = string_name.Replace("%2", tempHeroForEquip.Name);
                    break;

                case 2018:
                    // Condition 2018 skipped %1 in the first pass, so both placeholders are filled
                    // here. %1 gets the section name of the box's story, and %2 gets the last
                    // digit of the box Id; for example, Id 30125 gives "5".
                    var storyBoxInfo = ResMan.Instance.LoadCsv_StoryBoxInfo(Cache_TaskInfo.ConditionValue[1]);
                    var sectionStory2 = ClientDateBase.Instance().StoryData.GetPerStoryData(storyBoxInfo.StoryId);
                    string_name = string_name.Replace("%1", ResMan.Instance.LoadCSV_Language(sectionStory2.SectioInfo.Name)).Replace("%2", storyBoxInfo.Id.ToString().Substring((storyBoxInfo.Id.ToString().Length - 1), 1));
                    break;

                case 2019:
                    var tempNpcForStarUp = ResMan.Instance.LoadCSV_HeroInfo(Cache_TaskInfo.ConditionValue[1]);
                    string_name = string_name.Replace("%2", tempNpcForStarUp.Name);

                    break;

                case 2021:

                    // For 2021 the placeholders take the values in the opposite order: %2 gets
                    // ConditionValue[0], while %1 already holds the section name from
                    // ConditionValue[1].
                    string_name = string_name.Replace("%2", Cache_TaskInfo.ConditionValue[0].ToString());

                    break;

                case 2022:
                    // For condition 2022, ConditionValue[1] is a row id in SecretFieldCTable, and
                    // that row's areaName is a language key.
                    var areaName = SingletonGeneric<LoaderManager>.Instance.GetTable<SecretFieldCTable>().Get(Cache_TaskInfo.ConditionValue[1]).areaName;
                    string_name = string_name.Replace("%2", ResMan.Instance.LoadCSV_Language(areaName));
                    break;
                default:
                    // By default %2 is the second condition value printed as a number.
                    string_name = string_name.Replace("%2", Cache_TaskInfo.ConditionValue[1].ToString());
                    break;
            }
        }

        //替换第三个
        if (Cache_TaskInfo.ConditionValue.Count == 3)
        {
            // This pass runs only when there are exactly three condition values; four or more skip
            // it entirely.
            switch (Cache_TaskInfo.TaskCondition)
            {

                case 1003:
                    // Condition 1003 fills %2 rather than %3 here. ConditionValue[1] selects gem
                    // (2) or rune (4), and ConditionValue[2] is the quality passed to GetGemType
                    // or GetRuneType. Any other kind replaces %2 with an empty string.
                    int type = Cache_TaskInfo.ConditionValue[1];
                    int qualityType = Cache_TaskInfo.ConditionValue[2];
                    string name = string.Empty;
                    if (type == 2)
                        name = (GetGemType(qualityType, true)).ToString();
                    if (type == 4)
                        name = (GetRuneType(qualityType, true)).ToString();

                    string_name = string_name.Replace("%2", name);
                    break;

                case 2004:
                    string_name = string_name.Replace("%3", Cache_TaskInfo.ConditionValue[1].ToString());
                    break;

                case 2009:
                    string_name = string_name.Replace("%3", Cache_TaskInfo.ConditionValue[1].ToString());
                    break;

                case 2015:
                    string_name = string_name.Replace("%3", GetEquipPositionChineseNameByID(Cache_TaskInfo.ConditionValue[2]));
                    break;

                case 2016:
                    string_name = string_name.Replace("%3", GetEquipPositionChineseNameByID(Cache_TaskInfo.ConditionValue[2]));
                    break;

                case 2017:
                    // Condition 2017 names the hero from ConditionValue[2], not ConditionValue[1]
                    // as in the second pass.
                    var hero = ResMan.Instance.LoadCSV_HeroInfo(Cache_TaskInfo.ConditionValue[2]);
                    string_name = string_name.Replace("%3", hero.Name);
                    break;

                case 2019:
                    // For condition 2019, the skill record for ConditionValue[2] supplies a
                    // SkillName language key, which is localized before it fills %3.
                    var skill = ResMan.Instance.LoadCSV_SkillInfo(Cache_TaskInfo.ConditionValue[2]);
                    string_name = string_name.Replace("%3", ResMan.Instance.LoadCSV_Language(skill.SkillName));
                    break;
                default:
                    string_name = string_name.Replace("%3", Cache_TaskInfo.ConditionValue[2].ToString());
                    break;
            }
        }



        #endregion

        return string_name;
    }
    /// <summary>
    ///  获取OSA任务文字
    /// </summary>
    /// <param name="eventId"></param>
    /// <returns></returns>
    public static string GetStoryNameByStoryEventInfo(int eventId)
    {
        // Returns "<section name>-<StorySort>", where the section comes from the event's StoryId
        // in the client story data. For example, sort 4 in a section named "Forest" gives
        // "Forest-4".
        var storyEvnetObj = ResMan.Instance.LoadCsv_StoryEventInfo(eventId);
        var sectionStory = ClientDateBase.Instance().StoryData.GetPerStoryData(storyEvnetObj.StoryId);
        return new StringBuilder(ResMan.Instance.LoadCSV_Language(sectionStory.SectioInfo.Name)).Append("-").Append(storyEvnetObj.StorySort).ToString();
    }

    /// <summary>
    /// 获取排位奖励
    /// </summary>
    public static string GetDanRewardName(C_Common__Reward commonReward)
    {
        // Only the last character of Dan is used, and it must be a digit or int.Parse throws;
        // DanNum must parse as a whole number. A Dan ending in "3" with DanNum "2" gives keys
        // DanName1003 and DanNum1002, and their texts are joined with nothing between them.
        int name1 = int.Parse(commonReward.Dan[commonReward.Dan.Length - 1].ToString());
        int name2 = int.Parse(commonReward.DanNum);
        StringBuilder danNameText = new StringBuilder("DanName100" + name1);
        StringBuilder danNumText = new StringBuilder("DanNum100" + name2);

        return new StringBuilder(ResMan.Instance.LoadCSV_Language(danNameText.ToString()))
            .Append(ResMan.Instance.LoadCSV_Language(danNumText.ToString()))
            .ToString();
    }




    //符文装备与宝石，物品功能描述
    private static string GetRuneProperyDesByType(C_ItemInfo itemInFo)
    {
        // Reads only the first entry of _runeProperty and gives "<PropertyN label> +<value>". For
        // example, key 3 with value 250 gives "... +250", and key 10 with value 1500 gives "...
        // +1.5%".
        var runeCVO = ResMan.Instance.LoadCSV_HeroRuneInfo(itemInFo.Id);
        int properyType = runeCVO._runeProperty[0].key;//目前符文都是一条属性
        StringBuilder properyDes = GetProperyFuctionDesByType(properyType);
        var runeProperyValue = GetDesByProperyType(properyType, runeCVO._runeProperty[0].value);
        properyDes = properyDes.Append(runeProperyValue);
        return properyDes.ToString();
    }

    #region 设置物品的通用
    /// <summary>
    /// 获取战斗里技能的中文描述（加等级）配合BattleTooltip_StudySkill_Pro 与BattleTooltip_StudySkill_Pro使用
    /// </summary>

    public static string GetSkillDes(SkillInfo _info)
    {
        // Each entry of SkillValueList is read as [base, per-level step, ...], and %k is replaced
        // by base + step × (SkillLv − 1). For example, entry {10, 2} at level 3 shows 14 in place
        // of %1.
        string skillDes = ResMan.Instance.LoadCSV_Language(_info.SkillDes);
        for (int skillDesIndex = 0; skillDesIndex < _info.SkillValueList.Count; skillDesIndex++)
        {
            List<float> diplasyValue = _info.SkillValueList[skillDesIndex];
            var desString = (diplasyValue[0] + (diplasyValue[1] * (_info.SkillLv - 1))).ToString();
            skillDes = skillDes.Replace("%" + (skillDesIndex + 1), desString);
        }
        return skillDes;
    }
    /// <summary>
    /// 获取战斗里技能的中文描述（满级显示）配合BattleTooltip_StudySkill_Pro 与BattleTooltip_StudySkill_Pro使用
    /// </summary>

    public static string GetSkillMaxDes(SkillInfo _info)
    {
        string skillDes = string.Empty;
        // The description text is loaded only when SkillUpLimit is −1. Otherwise the string stays
        // empty and the replacements leave it empty. Each %k gets the third element of its value
        // entry.
        if (_info.SkillUpLimit == -1)
            skillDes = ResMan.Instance.LoadCSV_Language(_info.SkillDes);
        for (int skillDesIndex = 0; skillDesIndex < _info.SkillValueList.Count; skillDesIndex++)
        {
            List<float> diplasyValue = _info.SkillValueList[skillDesIndex];
            var desString = diplasyValue[2].ToString();
            skillDes = skillDes.Replace("%" + (skillDesIndex + 1), desString);
        }

        return skillDes;
    }

    public static string GetSkillTypeDes(SkillInfo _info, bool isBattle)
    {
        StringBuilder goalTypeText = new StringBuilder("GoalType");
        // The target-type key is GoalType(1000 + GoalTypeClient); for example, 5 gives
        // GoalType1005. A value of 13 is shown with the text for 2 (GoalType1002). In battle, the
        // Battle1015 text is put in front.
        var goalTypeClient = _info.GoalTypeClient;
        if (goalTypeClient == 13) goalTypeClient = 2;//治疗生命值百分比最低友军（保持替换后不让表显示错误)
        goalTypeText.Append(1000 + goalTypeClient);
        if (isBattle == true)
        {
            return ResMan.Instance.LoadCSV_Language("Battle1015") + ResMan.Instance.LoadCSV_Language(goalTypeText.ToString());
        }
        else
        {
            return ResMan.Instance.LoadCSV_Language(goalTypeText.ToString());
        }
    }





    public static string GetItemName(C_ItemInfo iteminfo, bool forceNotTransferN = false)
    {
        // Chooses the name builder by ItemType. Equipment materials, skill gems, hero chips and
        // runes get composed names; every other type uses cvoName directly as a language key.
        // Composed equipment, gem and rune names come back wrapped in a colour tag, but hero chip
        // names do not.
        if ((ItemType)iteminfo.ItemType == ItemType._5_equip_item)
        {
            return GetEquipMaterialName(iteminfo, forceNotTransferN);
        }
        else if ((ItemType)iteminfo.ItemType == ItemType._2_hero_skill_gem)
        {
            return GetGemName(iteminfo, forceNotTransferN);
        }
        else if ((ItemType)iteminfo.ItemType == ItemType._3_hero_chip)
        {
            return GetHeroMaterialName(iteminfo, forceNotTransferN);

        }
        else if ((ItemType)iteminfo.ItemType == ItemType._4_equip_rune)
        {
            return GetRuneMaterialName(iteminfo, forceNotTransferN);
        }

        return ResMan.Instance.LoadCSV_Language(iteminfo.cvoName, false, forceNotTransferN);

    }
    //宝石名子获取
    private static string GetGemName(C_ItemInfo iteminfo, bool forceNotTransferN = false)
    {
        // A gem name is the gem type text followed by the "Number<Level>" text, with Level taken
        // from the rune table entry that shares the item Id. The whole name is coloured by
        // ItemColour.
        StringBuilder finnal_Name = GetGemType(iteminfo.SmallType, forceNotTransferN);
        var runeCVO = ResMan.Instance.LoadCSV_HeroRuneInfo(iteminfo.Id);
        finnal_Name.Append(ResMan.Instance.LoadCSV_Language("Number" + runeCVO.Level));
        return InserContentInColour(iteminfo.ItemColour, finnal_Name.ToString());
    }
    private static StringBuilder GetGemType(int gemType, bool forceNotTransferN = false)
    {
        // Only the last decimal digit of gemType counts. For example, 23 gives GemName1003, while
        // 20 gives digit 0, which maps to GemName1010.
        var smallType = gemType % 10;
        var gemTypeNumber = 1000 + ((smallType == 0) ? 10 : smallType);
        StringBuilder gemTypeText = new StringBuilder("GemName");
        gemTypeText.Append(gemTypeNumber);
        return new StringBuilder(ResMan.Instance.LoadCSV_Language(gemTypeText.ToString(), false, forceNotTransferN));
    }

    private static string GetHeroMaterialName(C_ItemInfo iteminfo, bool forceNotTransferN = false)
    {
        // A hero chip's NextID is the hero id, and that hero's name fills %1 of the HeroPiece1001
        // text.
        var heroFCI = ResMan.Instance.LoadCSV_HeroInfo(iteminfo.NextID);
        return ResMan.Instance.LoadCSV_Language("HeroPiece1001", false, forceNotTransferN).Replace("%1", heroFCI.Name);
    }

    private static string GetEquipMaterialName(C_ItemInfo iteminfo, bool forceNotTransferN = false)
    {

        // SmallType is zero-padded to two digits, so 5 gives MaterialName1005 and 12 gives
        // MaterialName1012. Colour keys are offset by one, so ItemColour 3 gives ColorName1002.
        // The colour text comes before the material text.
        StringBuilder heroType = new StringBuilder("MaterialName10" + ((iteminfo.SmallType >= 10) ? (iteminfo.SmallType).ToString() : ("0" + iteminfo.SmallType)));
        StringBuilder colorType = new StringBuilder("ColorName100" + (iteminfo.ItemColour - 1).ToString());

        StringBuilder finnal_Name = new StringBuilder(ResMan.Instance.LoadCSV_Language(colorType.ToString(), false, forceNotTransferN));
        finnal_Name.Append(ResMan.Instance.LoadCSV_Language(heroType.ToString(), false, forceNotTransferN));

        return InserContentInColour(iteminfo.ItemColour, finnal_Name.ToString());
    }
    private static string GetRuneMaterialName(C_ItemInfo iteminfo, bool forceNotTransferN = false)
    {
        // Follows the same pattern as gems, but the RuneName key uses SmallType without folding it
        // to its last digit; for example, 4 gives RuneName1004.
        var runeCVO = ResMan.Instance.LoadCSV_HeroRuneInfo(iteminfo.Id);
        StringBuilder runeName = GetRuneType(iteminfo.SmallType, forceNotTransferN).Append(ResMan.Instance.LoadCSV_Language("Number" + runeCVO.Level));
        return InserContentInColour(iteminfo.ItemColour, runeName.ToString());
    }
    private static StringBuilder GetRuneType(int smallType, bool forceNotTransferN = false)
    {
        StringBuilder gemTypeText = new StringBuilder("RuneName");
        gemTypeText.Append(1000 + smallType);
        return new StringBuilder(ResMan.Instance.LoadCSV_Language(gemTypeText.ToString(), false, forceNotTransferN));
    }


    //xml表用设置提示中英雄物品功能描述
    public static string GetItemFunctionDes(C_ItemInfo iteminfo, bool forceNotTransferN = false)
    {

        // Runes and gems show their first property line wrapped in colour type 1. Hero chips use
        // HeroPieceFunction1001 with the hero name. Upgrade items with UseType 1 describe a
        // currency grant. All other items defer to the item's own GetFunctionDes.
        if ((ItemType)iteminfo.ItemType == ItemType._4_equip_rune || (ItemType)iteminfo.ItemType == ItemType._2_hero_skill_gem)
        {
            return InserContentInColour(1, GetRuneProperyDesByType(iteminfo));
        }
        else if ((ItemType)iteminfo.ItemType == ItemType._3_hero_chip)
        {
            var heroFCI = ResMan.Instance.LoadCSV_HeroInfo(iteminfo.NextID);
            return ResMan.Instance.LoadCSV_Language("HeroPieceFunction1001", false, forceNotTransferN).Replace("%1", heroFCI.Name);
        }
        else if ((ItemType)iteminfo.ItemType == ItemType._1_upgrade_item)
        {
            string returnStr = string.Empty;
            if (iteminfo.UseType == 1)
            {
                StringBuilder name = new StringBuilder(ResMan.Instance.LoadCSV_Language("CoinFunction1001", false, forceNotTransferN));
                // _UseEffect1[0] is the coin id and _UseEffect1[1] is the amount: %2 gets the
                // coin's localized name and %1 gets the amount.
                var coinFCI = ResMan.Instance.LoadCSV_coinInFo(iteminfo._UseEffect1[0]);
                var coinName = ResMan.Instance.LoadCSV_Language(coinFCI.ItemName, false, forceNotTransferN);
                returnStr = name.Replace("%2", coinName).Replace("%1", iteminfo._UseEffect1[1].ToString()).ToString();
            }
            else
            {
                return iteminfo.GetFunctionDes(forceNotTransferN);
            }
            return returnStr;
        }
        else
        {
            return iteminfo.GetFunctionDes(forceNotTransferN);
        }
    }

    public static string GetDesByProperyType(int type, float value)
    {
        // Types below 8, and type 22, are flat values formatted with "####", which rounds to a
        // whole number and prints nothing at all for 0. All other types are stored in thousandths
        // and shown as a percentage with one decimal: 1500 gives "1.5%" and 12000 gives "12.0%".
        if (type < 8 || type == 22)
        {
            return value.ToString("####");
        }
        else
        {
            return (value / 1000f).ToString("f1") + "%";
        }
    }

    public static StringBuilder GetProperyFuctionDesByType(int properyType, bool forceNotTransferN = false)
    {
        // The label key is Property<type>, and " +" is appended so GetDesByProperyType's value can
        // follow directly.
        StringBuilder properyType_Test = new StringBuilder("Property" + properyType);
        return new StringBuilder(ResMan.Instance.LoadCSV_Language(properyType_Test.ToString(), false, forceNotTransferN)).Append(" +");
    }

    private static StringBuilder GetColour(int type)
    {
        // Colour types 1 to 5 each return a rich-text color tag around a %1 slot. Any other type
        // returns an empty builder.
        switch (type)
        {
            //白
            case 1:
                return new StringBuilder("<color=#60ff00>%1</color>");
            //绿
            case 2:
                return new StringBuilder("<color=#00d2ff>%1</color>");
            //蓝
            case 3:
                return new StringBuilder("<color=#c858ff>%1</color>");
            //紫
            case 4:
                return new StringBuilder("<color=#ff1800>%1</color>");
            //橙
            case 5:
                return new StringBuilder("<color=#fcff00>%1</color>");

        }
        return new StringBuilder();
    }
    //传值物品的基础颜色值
    public static string InserContentInColour(int colourtype, string content)
    {
        // For type 2, "Sword" becomes "<color=#00d2ff>Sword</color>". With an unknown colour type,
        // the empty builder has no %1, so the result is an empty string and the content is not
        // shown.
        StringBuilder colourStr = GetColour(colourtype);
        colourStr.Replace("%1", content);
        return colourStr.ToString();
    }
    #endregion

    public static void UpdateStarShow(int number, Image[] _imageArrary, int colour)
    {

        var targetSprite = ResMan.Instance.LoadSprite("Icon/StarIcon/" + colour) as Sprite;
        if (_imageArrary == null) return;
        // First hides the images from index number onward, then enables the first number images
        // and gives them the star sprite loaded from Icon/StarIcon/<colour>. For example, number 3
        // with five images hides indices 3 and 4 and shows 0 to 2. number must not be larger than
        // the array length.
        for (int i = number; i < _imageArrary.Length; i++)
        {
            _imageArrary[i].enabled = false;
        }


        for (int i = 0; i < number; i++)
        {
            _imageArrary[i].enabled = true;
            _imageArrary[i].sprite = targetSprite;
        }
    }

    public static void UpdateStarShowWithAnimation(int number, Image[] _imageArrary, int colour, GridLayoutGroup layoutGroup, Action callback = null)
    {
        var brightStar = ResMan.Instance.LoadSprite("Icon/StarIcon/" + colour) as Sprite;
        if (_imageArrary == null) return;

        // Every star object is deactivated and its Image disabled. Then the first number objects
        // are reactivated while the layout group is on, so it positions them. The images stay
        // disabled until each star's pop starts.
        for (int i = 0; i < _imageArrary.Length; i++)
        {
            _imageArrary[i].gameObject.SetActive(false);
            _imageArrary[i].enabled = false;
        }
        layoutGroup.enabled = true;
        for (int i = 0; i < number; i++)
        {
            _imageArrary[i].gameObject.SetActive(true);
        }

        // One frame later the layout has placed the stars. The group is then turned off so it does
        // not override the anchoredPosition that the tweens below change.
        DelayHelper.AfterFrameDo(1, delegate ()
        {
            layoutGroup.enabled = false;
            for (int i = 0; i < number; i++)
            {
                _imageArrary[i].sprite = brightStar;
                // Star i pops after i × 0.3 s, so three stars pop at 0, 0.3 and 0.6 s. The loop
                // index is passed to DelayDo as an argument and arrives as index, instead of being
                // captured; a for-loop variable captured by the closures would be one shared
                // variable.
                DelayHelper.DelayDo(i * 0.3f, delegate (int index)
                {
                    AudioManager.Instance.Play__Sound(MusicEnum.StarPop, true);

                    RectTransform rectTransform = _imageArrary[index].rectTransform;
                    // Each star starts 120 units above its slot at 1.3 scale and drops to y 0 at
                    // scale 1 over 0.1 s. Its x keeps the value the layout gave it.
                    rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, 120f);
                    rectTransform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    _imageArrary[index].enabled = true;

                    rectTransform.DOAnchorPos(new Vector2(rectTransform.anchoredPosition.x, 0f), 0.1f, false);
                    rectTransform.DOScale(Vector3.one, 0.1f);

                    // The callback fires when the last star's pop begins, not when its 0.1 s tween
                    // ends. With number 0 nothing is scheduled, so the callback never fires.
                    if (index == number - 1 && callback != null)
                    {
                        callback();
                    }
                }, i);
            }

        });
    }

    public static void UpdatePowerShow(Image[] imageArrarys, int powerNumber)
    {
        string powerText = null;

        powerText = powerNumber.ToString();
        // Slot 0 of imageArrarys is never touched here; digit k of the number goes to slot k + 1.
        // For example, 4520 gives slots 1 to 4 the sprites 4, 5, 2 and 0, and hides slot 5 onward.
        int textLength = powerText.Length;
        for (int x = 1 + textLength; x < imageArrarys.Length; x++)
        {
            imageArrarys[x].gameObject.SetActive(false);
        }
        // A negative number only hides the surplus slots, then returns before any digit sprite is
        // loaded.
        if (powerNumber < 0)
            return;
        for (int i = 0; i < textLength; i++)
        {
            // Sprites load asynchronously. The digit position i is passed as the last argument and
            // comes back as index, so each load writes its own slot whatever order the loads
            // finish in.
            SingletonGeneric<LoaderManager>.Instance.LoadSprite_Async("Sprites/Number/FightingForce/" + powerText[i], (int index, Sprite sprite) =>
            {
                imageArrarys[index + 1].sprite = sprite;
                imageArrarys[index + 1].gameObject.SetActive(true);

                imageArrarys[index + 1].enabled = true;
                GameUtil.ForceClipping(imageArrarys[index + 1].gameObject);
            }, null, i);
        }
    }

    public static void GetItemInfo__Sprite(C_ItemInfo iteminfo, Image image, Action<string> callback = null)
    {
        if (image)
        {
            // For items other than skill gems, a child named Gemproperty, if there is one, has its
            // Image disabled, so a reused icon does not keep a gem marker.
            if (iteminfo.ItemType != (int)ItemType._2_hero_skill_gem)
            {
                var gemproperty = image.transform.Find("Gemproperty");
                if (gemproperty)
                    gemproperty.GetComponent<Image>().enabled = false;
            }
        }

        // The path comes from GamePathUtil, ResMan applies the sprite asynchronously, and the
        // callback is passed on to it.
        string path = GamePathUtil.GetItemInfoIconPath(iteminfo);
        ResMan.Instance.LoadSpreiteAsync(path, image, callback);
    }
    #region 设置item??SetRankShow SetPowerShow等
    //rankRect通过根节点设置size,index为0时是父组件的size，往后是每一个符号的
    public static void UpdateRankShow(Image[] rankImages, Image singleimage, int rank, bool isSpecial = false)
    {
        // All digit images are hidden first. Any rank of 3 or less uses the single image with the
        // "<rank>_special" sprite, and its child image__rank_num gets "<rank>_small". Larger ranks
        // put one digit sprite in each rankImages slot; for example, 128 fills slots 0 to 2 with
        // 1, 2 and 8. rankImages needs as many slots as the rank has digits.
        for (int i = 0; i < rankImages.Length; i++)
        {
            rankImages[i].gameObject.SetActive(false);
        }
        if (rank <= 3)
        {
            singleimage.gameObject.SetActive(true);
            singleimage.overrideSprite = ResMan.Instance.LoadIcon_Number("RankNum/" + rank + "_special");
            singleimage.transform.Find("image__rank_num").GetComponent<Image>().overrideSprite = ResMan.Instance.LoadIcon_Number("RankNum/" + rank + "_small");
        }
        else
        {
            singleimage.gameObject.SetActive(false);
            string rankString = rank.ToString();
            for (int i = 0; i < rankString.Length; i++)
            {
                rankImages[i].gameObject.SetActive(true);
                rankImages[i].overrideSprite = ResMan.Instance.LoadIcon_Number("RankNum/" + rankString[i]);
            }
        }
    }
    public static void UpdateTowerFloorShow(int count, Image image1, Image image2, Image image3)
    {

        // A one-digit count re-skins only image2 and leaves its active state as it is. Two digits
        // use image1 and image2. Three or more digits use all three images with only the first
        // three digits. For example, 47 gives image1 "4" and image2 "7", and 1234 shows 1, 2 and
        // 3.
        if (count < 10)
        {
            image1.gameObject.SetActive(false);
            image3.gameObject.SetActive(false);
            image2.overrideSprite = ResMan.Instance.LoadIcon_Number("FightingForce/" + count);
        }
        else if (count < 100 && count >= 10)
        {
            image1.gameObject.SetActive(true);
            image2.gameObject.SetActive(true);
            image3.gameObject.SetActive(false);
            image1.overrideSprite = ResMan.Instance.LoadIcon_Number("FightingForce/" + count.ToString()[0]);
            image2.overrideSprite = ResMan.Instance.LoadIcon_Number("FightingForce/" + count.ToString()[1]);
        }
        else
        {
            image1.gameObject.SetActive(true);
            image2.gameObject.SetActive(true);

            image3.gameObject.SetActive(true);

            image1.overrideSprite = ResMan.Instance.LoadIcon_Number("FightingForce/" + count.ToString()[0]);
            image2.overrideSprite = ResMan.Instance.LoadIcon_Number("FightingForce/" + count.ToString()[1]);
            image3.overrideSprite = ResMan.Instance.LoadIcon_Number("FightingForce/" + count.ToString()[2]);
        }
    }
    /// <summary>
    /// This coroutine waits interaltime seconds, adds one, and reports each value from beginValue +
    /// 1 up to endValue; 5 to 8 reports 6, 7 and 8. Nothing is reported when beginValue is greater
    /// than or equal to endValue. It only runs when started through StartCoroutine.
    /// </summary>
    private static IEnumerator AnimationCount(int beginValue, int endValue, Action<int> action, float interaltime = 0.01f)
    {
        int currentvalue = 0;
        currentvalue = beginValue;
        while (currentvalue < endValue)
        {

            yield return new WaitForSeconds(interaltime);
            currentvalue++;
            if (action != null)
            {
                action(currentvalue);
            }

        }
    }


    public static void ActionByScreenReslution(Action action, float ratio = 1.5f)
    {
        // Runs action only when width divided by height is above ratio. With the default 1.5,
        // 1920×1080 gives 1.78 and runs it, while 1024×768 gives 1.33 and does not. The float cast
        // keeps the division from being done in integers.
        if (Screen.width / (float)Screen.height > ratio)
            if (action != null)
                action();
    }


    //动态设置滑动列表的最小长度
    private static void SetScrollRectCondition(RectTransform targetRectTransform, int childcount, float childHeight, float originTargetHeight)
    {
        // Scrolling on the parent ScrollRect is enabled only when the children's total length
        // exceeds originTargetHeight. For example, 5 × 120 = 600 against 800 turns scrolling off.
        // Nothing changes if the parent has no ScrollRect.
        if (targetRectTransform.parent.GetComponent<ScrollRect>() != null)
        {
            if (childHeight * childcount > originTargetHeight)
            {
                targetRectTransform.parent.GetComponent<ScrollRect>().enabled = true;
            }
            else//滑动使能关闭
            {
                targetRectTransform.parent.GetComponent<ScrollRect>().enabled = false;
            }
        }
    }
    public static void TweenAnimationAddUI(RectTransform target, int totalNumber, int number, float defaultHeight, float interval = 0.3f, UI_Enum.LayOutEnum commonLayOutEnum = UI_Enum.LayOutEnum.Vectircal)
    {
        // 无动画间隔超出范围
        var timeCount = number + 1 <= 11 ? (number + 1) * interval : 1;
        // The duration grows with position: (number + 1) × interval up to the 11th entry, then a
        // flat 1 s. With 0.3, entry 0 takes 0.3 s, entry 10 takes 3.3 s and entry 11 takes 1 s.
        switch (commonLayOutEnum)
        {
            case UI_Enum.LayOutEnum.Horizontal:

                // In horizontal layout the entry starts to the right at x = totalNumber × w, then
                // tweens to x = −(span/2 − w/2) + w × number. span is the smaller of defaultHeight
                // and totalNumber × w. With w 100, five entries and defaultHeight 800, span is
                // 500, entry 0 ends at −200 and entry 2 ends at 0.
                target.anchoredPosition = new Vector2(totalNumber * target.rect.width, 10);
                var width = defaultHeight < (totalNumber * target.rect.width) ? defaultHeight : (totalNumber * target.rect.width);

                //左右间距0,自适应缩放，滑动式，间距10 目标距中间点水平距离D（总宽度1/2-自身宽度1/2）水平间距10

                target.DOAnchorPos(new Vector2(-((width / 2 - target.rect.width / 2)) + target.rect.width * number, target.anchoredPosition.y), timeCount);

                break;
            case UI_Enum.LayOutEnum.Vectircal:

                // In vertical layout the entry starts below at y = −totalNumber × h and ends at y
                // = span/2 − h/2 − h × number. With h 100, four entries and defaultHeight 1000,
                // span is 400, entry 0 ends at 150 and entry 3 ends at −150.
                target.anchoredPosition = new Vector2(0, -totalNumber * target.rect.height);
                var height = defaultHeight < (totalNumber * target.rect.height) ? (defaultHeight) : (totalNumber * target.rect.height);
                //左右间距0,自适应缩放，滑动式，间距10 目标距中间点水平距离D（总宽度1/2-自身宽度1/2）水平间距10
                target.DOAnchorPos(new Vector2(target.anchoredPosition.x, height / 2 - target.rect.height / 2 - target.rect.height * number), timeCount);
                break;
        }
    }

    /// <summary>
    /// Uses the same positions and timing as the single-target overload, with totalNumber taken
    /// from targets.Count. Each tween it starts is recorded in the static tweenList.
    /// </summary>
    public static void TweenAnimationAddUI(List<RectTransform> targets, float defaultHeight, float interval = 0.3f, UI_Enum.LayOutEnum commonLayOutEnum = UI_Enum.LayOutEnum.Vectircal)
    {
        // 清除之前的动画
        for (int i = 0; i < tweenList.Count; i++)
        {
            // Kills every tween the previous call of this overload started, on whatever targets,
            // before new ones start. Tweens from the single-target overload are not tracked here.
            tweenList[i].Kill();
        }
        tweenList.Clear();
        switch (commonLayOutEnum)
        {
            case UI_Enum.LayOutEnum.Horizontal:

                for (int number = 0; number < targets.Count; number++)
                {
                    // 无动画间隔超出范围
                    var timeCount = number + 1 <= 11 ? (number + 1) * interval : 1;

                    targets[number].anchoredPosition = new Vector2(targets.Count * targets[number].rect.width, 10);
                    var width = defaultHeight < (targets.Count * targets[number].rect.width) ? defaultHeight : (targets.Count * targets[number].rect.width);

                    //左右间距0,自适应缩放，滑动式，间距10 目标距中间点水平距离D（总宽度1/2-自身宽度1/2）水平间距10

                    var tween = targets[number].DOAnchorPos(new Vector2(-((width / 2 - targets[number].rect.width / 2)) + targets[number].rect.width * number, targets[number].anchoredPosition.y), timeCount);
                    tweenList.Add(tween);
                }

                break;
            case UI_Enum.LayOutEnum.Vectircal:

                for (int number = 0; number < targets.Count; number++)
                {
                    // 无动画间隔超出范围
                    var timeCount = number + 1 <= 11 ? (number + 1) * interval : 1;

                    targets[number].anchoredPosition = new Vector2(0, -targets.Count * targets[number].rect.height);
                    var height = defaultHeight < (targets.Count * targets[number].rect.height) ? (defaultHeight) : (targets.Count * targets[number].rect.height);
                    //左右间距0,自适应缩放，滑动式，间距10 目标距中间点水平距离D（总宽度1/2-自身宽度1/2）水平间距10
                    var tween = targets[number].DOAnchorPos(new Vector2(targets[number].anchoredPosition.x, height / 2 - targets[number].rect.height / 2 - targets[number].rect.height * number), timeCount);
                    tweenList.Add(tween);
                }
                break;
        }
    }
    public static void TweenAnimationAddDoubleUI(RectTransform target, int totalNumber, int number, float defaultHeight, float pidding = 10,
        UI_Enum.LayOutEnum commonLayOutEnum = UI_Enum.LayOutEnum.Vectircal, float interval = 0.3f, bool isAnimationTogether = false)
    {
        var pointX = 0.0f;
        var pointY = 0.0f;
        switch (commonLayOutEnum)
        {
            case UI_Enum.LayOutEnum.Horizontal:


                // Horizontal layout moves localPosition.x with DOLocalMoveX, uses sizeDelta
                // instead of rect, and times each move (number + 1) × interval with no 1 s cap.
                target.anchoredPosition = new Vector2(totalNumber * target.sizeDelta.x, 10);

                var widthT = defaultHeight < (Mathf.CeilToInt(totalNumber) * target.GetComponent<RectTransform>().sizeDelta.x) ? defaultHeight : (Mathf.CeilToInt(totalNumber) * target.GetComponent<RectTransform>().sizeDelta.x);

                target.DOLocalMoveX(-((widthT / 2 - target.sizeDelta.x / 2)) + target.sizeDelta.x * number, (number + 1) * interval);


                break;
            case UI_Enum.LayOutEnum.Vectircal:
                //12/2=6
                var tempHeight = defaultHeight < Mathf.CeilToInt(totalNumber / 2f) * target.GetComponent<RectTransform>().sizeDelta.y ? Mathf.CeilToInt(totalNumber / 2f) * target.GetComponent<RectTransform>().sizeDelta.y : defaultHeight;
                // Even indices (0, 2, 4…) go to the left column at −parentWidth/4 − pidding. Odd
                // indices go to the right column at +parentWidth/4 − pidding. Both formulas give
                // row = number / 2 in integer division, so entries 0 and 1 share row 0, and
                // entries 2 and 3 share row 1.
                if (((number + 1) % 2) != 0)//单数
                {
                    //左边300*300，右边300*300
                    var parentSize = target.transform.parent.GetComponent<RectTransform>().rect;
                    pointX = -parentSize.width / 4 - pidding;
                    //注意奇偶数
                    pointY = (tempHeight / 2 - target.sizeDelta.y / 2) - (target.sizeDelta.y) * ((number + 1 + 1) / 2 - 1);

                }
                else
                {
                    pointX = target.transform.parent.GetComponent<RectTransform>().rect.width / 4 - pidding;
                    // The row's y is tempHeight/2 − h/2 − h × row, so row 0 sits at the top of the
                    // span.
                    pointY = (tempHeight / 2 - target.sizeDelta.y / 2) - (target.sizeDelta.y) * ((number + 1) / 2 - 1);

                }
                target.anchoredPosition = new Vector2(pointX, -totalNumber * target.sizeDelta.y);


                // In the vertical case the entry ends at (pointX, pointY), set directly with no
                // tween.
                target.anchoredPosition = new Vector2(pointX, pointY);


                break;
        }
    }
    // 设置content的sizeDelta使之生长
    public static void SetContentSizeFliter(RectTransform targetRectTransform, int childcount, float childHeight, float originTargetHeight
        , bool NoResetHeright = false, bool SetScrollRect = false, UI_Enum.LayOutEnum commonLayOutEnum = UI_Enum.LayOutEnum.Vectircal)
    {
        // When SetScrollRect is true, the parent ScrollRect is switched on or off first, using the
        // same length comparison as the resize.
        if (SetScrollRect)
        {
            SetScrollRectCondition(targetRectTransform, childcount, childHeight, originTargetHeight);
        }
        // Along the chosen axis, the size becomes the larger of childHeight × childcount and
        // originTargetHeight; the other axis keeps its size. For example, 10 × 120 = 1200 against
        // 800 gives 1200, while 5 × 120 gives 800.
        switch (commonLayOutEnum)
        {
            // 水平
            case UI_Enum.LayOutEnum.Horizontal:

                //originTargetHeight为对比判定的长框高度
                targetRectTransform.sizeDelta = childHeight * childcount > originTargetHeight ? new Vector2(childHeight * childcount, targetRectTransform.GetComponent<RectTransform>().sizeDelta.y) : new Vector2(originTargetHeight, targetRectTransform.sizeDelta.y);

                //是否需要更新渲染身高
                if (NoResetHeright == false)
                {//两端固定
                    // Unless NoResetHeright is true, the content is pinned to the parent's left
                    // edge at inset 0 with that size, so it grows to the right.
                    targetRectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, targetRectTransform.sizeDelta.x);
                }

                break;
            // 竖直
            case UI_Enum.LayOutEnum.Vectircal:


                targetRectTransform.sizeDelta = (childHeight * childcount) > originTargetHeight ? new Vector2(targetRectTransform.GetComponent<RectTransform>().sizeDelta.x, childHeight * childcount) : new Vector2(targetRectTransform.sizeDelta.x, originTargetHeight);
                //是否需要更新渲染身高
                if (NoResetHeright == false)
                {//两端固定
                    // The vertical case pins the content to the parent's top edge instead, so it
                    // grows downward.
                    targetRectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, targetRectTransform.sizeDelta.y);
                }

                break;
        }

    }
    /// <summary>
    /// Makes sure there are at least needShowData.Count components, then calls OpenWindow on each
    /// one with the matching data element, in order. CreatComponent hides surplus components but
    /// never reactivates entries it hid on an earlier call.
    /// </summary>
    public static void CreatComponentThenUpdateUi<T, D>(List<D> needShowData, ref T[] currentArrary, string prefabName, Transform parenTransform) where T : UI_Behaviour where D : new()
    {
        CreatComponent<T>(needShowData.Count, ref currentArrary, prefabName, parenTransform);
        //添加需要显示的数据比如物品数据
        for (int i = 0; i < needShowData.Count; i++)
        {
            currentArrary[i].OpenWindow(needShowData[i]);
        }
    }
    /// <summary>
    ///  根据需要数据条数，将数据填充进Prefab物体组件，缺少生成的预设物，多余则收起
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="needShowCount">数据条数</param>
    /// <param name="currentArrary"></param>
    /// <param name="prefabName"></param>
    /// <param name="parenTransform"></param>
    public static void CreatComponent<T>(int needShowCount, ref T[] currentArrary, string prefabName, Transform parenTransform) where T : UI_Behaviour
    {
        //本身组件不够从yong 缓存中读取，也可以置空从新读取
        bool hasCreat = false;
        // Existing entries beyond needShowCount are hidden, not destroyed, so later calls can
        // reuse them.
        for (int i = needShowCount; i < currentArrary.Length; i++)
        {
            currentArrary[i].gameObject.SetActive(false);
        }

        for (int i = currentArrary.Length; i < needShowCount; i++)
        {
            // One prefab instance is added under parenTransform for each missing entry; 3 entries
            // with 5 needed makes two AddUI calls.
            ResMan.Instance.AddUI(prefabName, parenTransform);
            hasCreat = true;
        }
        if (hasCreat)
        {
            // After anything is created, the array is rebuilt from every T under parenTransform,
            // inactive ones included, in hierarchy order. If nothing was created, the passed array
            // is kept as it is.
            currentArrary = parenTransform.GetComponentsInChildren<T>(true);
        }
    }

    public static void SetToggleOnValueChanged(Toggle toggle, bool arg)
    {
        if (toggle == null) return;
        // Unity's Toggle raises onValueChanged only when isOn actually changes. When the value is
        // already the same, the event is invoked directly, so listeners run in both cases.
        if (toggle.isOn == arg)
        {
            toggle.onValueChanged.Invoke(arg);
        }
        else
        {
            toggle.isOn = arg;
        }
    }
    #endregion

    #region 缓存临时列表
    //缓存的动画
    private static List<Tween> tweenList = new List<Tween>();
    #endregion
}
