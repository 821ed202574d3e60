/// <summary>
/// Gathers the client's fixed codes in one sealed class with no state or methods: timing numbers,
/// hero, item and NPC ids, fight-type bytes, local-storage keys, and id sets for ranks, shops,
/// recharge tiers, currencies, activities, tasks and map areas. Because every member is const, C#
/// copies each value into the code that uses it, so a changed value takes effect only in assemblies
/// rebuilt against this class.
/// </summary>
public sealed class Client_Define
{
    /// <summary>
    /// Plain tuning numbers; the ladder wait is a float (3f) while the rest are ints, so each is
    /// read with its own type.
    /// </summary>
    public const int RankReqInteraval = 3600;
    public const float LadderPVP__ReqToSeverWaitTime = 3f;
    public const int FirstSweepTime = 1;
    public const int SecondSweepTime = 5;
    public const int BattleWaitCardTime = 10;
    public const int UI_TalkAudio__MaxText = 15;
    public const int UIBag__default__BagCount = 24;
    public const int GruntHeroId = 10001008;
    public const int AmieeHeroId = 10002004;

    /// <summary>
    /// Item info types run 1 to 5 with no zero, so a default int value matches none of them.
    /// </summary>
    public const int ItemInfoType__Genenal = 1;
    public const int ItemInfoType__Gem = 2;
    public const int ItemInfoType__Hero = 3;
    public const int ItemInfoType__Rune = 4;
    public const int ItemInfoType__EquipMaterial = 5;

    /// <summary>
    /// Recruit item ids and recruit NPC ids come in human and orc pairs, matching the two camps
    /// declared further down.
    /// </summary>
    public const int HumanRecuitItemId = 21100003;
    public const int OrcRecuitItemId = 21100002;
    public const int HumanRecuitNpcId = 1001;
    public const int OrcRecuitNpcId = 2001;

    /// <summary>
    /// Fight types are bytes: the PVP and NPC codes run 0 to 5 and the other PVE codes start at 50,
    /// leaving 6 to 49 unassigned here.
    /// </summary>
    public const byte Fight_PVP = 0;
    public const byte Fight_FORCE_PVP = 1;
    public const byte Fight_CAMP_BATTLE_PVP = 2;
    public const byte Fight_ARENA_LOCAL_PVP = 3;
    public const byte Fight_ARENA_SERVER_PVP = 4;
    public const byte Fight_NPC_PVE = 5;
    public const byte Fight_SECRETFIELD_PVE = 50;
    public const byte Fight_SHINTOWER_PVE = 51;
    public const byte Fight_DUPLICATE_PVE = 52;

    /// <summary>
    /// Keys for locally stored settings; the stored string is what counts, so FixedCamera2 differs
    /// from its constant's name, and changing any of these strings leaves settings saved under the
    /// old key unread.
    /// </summary>
    public const string LocalStore_Key_GameSetting_BGMusic = "BGMusic";
    public const string LocalStore_Key_GameSetting_Sound = "Sound";
    public const string LocalStore_Key_GameSetting_Language = "Language";
    public const string LocalStore_Key_GameSetting_ShowOthers = "ShowOthers";
    public const string LocalStore_Key_GameSetting_FixedCamera = "FixedCamera2";

    /// <summary>
    /// These map creature ids keep the 1000 and 2000 split also used by the human and orc recruit
    /// NPC ids.
    /// </summary>
    public const int UI_Map_CreatureHumanID = 1012;
    public const int UI_Map_CreatureOrcID = 2012;

    /// <summary>
    /// Rank list ids 1 to 10, one per ranking.
    /// </summary>
    public const int Rank__ArenaID = 1;
    public const int Rank__LadderID = 2;
    public const int Rank__PowerID = 3;
    public const int Rank__CampPersonID = 4;
    public const int Rank__CampArmyID = 5;
    public const int Rank__ArmyRedID = 6;
    public const int Rank__TowerID = 7;
    public const int Rank__PlayerLv = 8;
    public const int Rank__HeroNums = 9;
    public const int Rank__ArmyLv = 10;

    public const int UI_Team_InstanceID = 1;
    public const int UI_Team_ArenaID = 2;
    public const int UI_Team_SecretFiledId = 3;

    /// <summary>
    /// Purchase codes begin at 2; no constant here uses 1.
    /// </summary>
    public const int UI_PurchaseArena = 2;
    public const int UI_PurchaseLadder = 3;
    public const int UI_Purchasestrength = 4;

    /// <summary>
    /// Hero class filters 1 to 4, with 5 covering all of them.
    /// </summary>
    public const int UIHero_WarriorHeroInfoType = 1;
    public const int UIHero_WarLockHeroInfoType = 2;
    public const int UIHero_AssassinHeroInfoType = 3;
    public const int UIHero_WizardHeroInfoType = 4;
    public const int UIHero_All = 5;

    /// <summary>
    /// Recharge tiers are zero-based indexes 0 to 5; the diamond ids 2183 to 2188 and the recharge
    /// type codes 3 to 8 list the same six tiers in the same order, so a new tier needs an entry in
    /// all three sets.
    /// </summary>
    public const int UIRecharge_100 = 0;
    public const int UIRecharge_550 = 1;
    public const int UIRecharge_1200 = 2;
    public const int UIRecharge_2600 = 3;
    public const int UIRecharge_7000 = 4;
    public const int UIRecharge_15000 = 5;

    public const int ShopID_Chapter = 1;
    public const int ShopID_Props = 2;
    public const int ShopID_Arena = 3;
    public const int ShopID_Army = 4;
    public const int ShopID_Vip = 5;
    public const int ShopID_Gem = 6;
    public const int ShopID_Ladder = 7;

    /// <summary>
    /// Camps are zero-based (human 0, orc 1), unlike the city ids below where the human city is 1
    /// and the orc city is 2.
    /// </summary>
    public const int Camp_Human = 0;
    public const int Camp_Orc = 1;

    /// <summary>
    /// Confirm types are 1, 2 and 4, skipping 3, so each takes its own bit.
    /// </summary>
    public const int confirmType__PK = 1;
    public const int confirmType__LegionInvite = 2;
    public const int confirmType__TeamInvite = 4;

    public const int TaskType_Main = 1;
    public const int TaskType_EveryDay = 2;
    public const int TaskType_Achevement = 3;
    public const int TaskType_Guide = 4;

    public const int JumpUIType_UI = 1;
    public const int JumpUIType_NPC = 2;
    public const int JumpUIType_NPC_DirectPupUI = 3;
    public const int JumpUIType_GetCoin = 4;

    public const int diamond_100 = 2183;
    public const int diamond_550 = 2184;
    public const int diamond_1200 = 2185;
    public const int diamond_2600 = 2186;
    public const int diamond_7000 = 2187;
    public const int diamond_15000 = 2188;

    /// <summary>
    /// Month and life types take 1 and 2, so each tier's type is its UIRecharge index plus three:
    /// UIRecharge_550 is 1 and UIRecharge_550_type is 4.
    /// </summary>
    public const int UIRecharge_Month_type = 1;
    public const int UIRecharge_Life_type = 2;
    public const int UIRecharge_100_type = 3;
    public const int UIRecharge_550_type = 4;
    public const int UIRecharge_1200_type = 5;
    public const int UIRecharge_2600_type = 6;
    public const int UIRecharge_7000_type = 7;
    public const int UIRecharge_15000_type = 8;

    /// <summary>
    /// Area ids 1 to 10: the two cities first, then eight named regions.
    /// </summary>
    public const int ID_HumanCity = 1;
    public const int ID_OrcCity = 2;
    public const int ID_Snow = 3;
    public const int ID_Desert = 4;
    public const int ID_FogForest = 5;
    public const int ID_MoonLightCanyon = 6;
    public const int ID_BattleField = 7;
    public const int ID_Cemetery = 8;
    public const int ID_KaisaCity = 9;
    public const int ID_DeadZone = 10;

    public const int ActiveScore_Ladder = 1;
    public const int ActiveScore_Trial = 2;
    public const int ActiveScore_Arena = 3;
    public const int ActiveScore_Recruit = 4;

    public const int UIArmy__armyHelpEvent = 1;
    public const int UIArmy__armyRedEvent = 2;
    public const int UIArmy__armyDonateEvent = 3;
    public const int UIArmy__armyKillEvent = 4;
    public const int UIArmy__armymemberEvent = 5;

    /// <summary>
    /// Building ids start at 1001, apart from the event codes 1 to 5 just above.
    /// </summary>
    public const int UIArmy__Buliding_Gem = 1001;
    public const int UIArmy__Buliding_Rune = 1002;
    public const int UIArmy__Buliding_Material = 1003;
    public const int UIArmy__Buliding_Mark = 1004;
    public const int UIArmy__Buliding_Coin = 1005;

    /// <summary>
    /// Activity ids are declared out of numeric order (1004, 1003, 1002, 1001, then 1005 to 1008);
    /// the values, not the order of declaration, identify each activity.
    /// </summary>
    public const int UI_Activity__FirstRecharge = 1004;
    public const int UI_Activity__Sign = 1003;
    public const int UI_Activity__SevenDayGift = 1002;
    public const int UI_Activity__Carnival = 1001;
    public const int UI_Activity__TotalRecharge = 1005;
    public const int UI_Activity__GrougthPlan = 1006;
    public const int UI_Activity__CDKey = 1007;
    public const int UI_Activity__FinancePlan = 1008;

    /// <summary>
    /// Currency ids run 1 to 20 without gaps; ids 7 to 14 are the eight seal entries.
    /// </summary>
    public const int Currency__DimondId = 1;
    public const int Currency__GlodId = 2;
    public const int Currency__SliverId = 3;
    public const int Currency__StrengthId = 4;
    public const int Currency__GemExpId = 5;
    public const int Currency__SkillExp = 6;
    public const int Currency__SnowsealId = 7;
    public const int Currency__DesetealId = 8;
    public const int Currency__ForestsealID = 9;
    public const int Currency__CanyonsealId = 10;
    public const int Currency__BattlesealId = 11;
    public const int Currency__DeathsealId = 12;
    public const int Currency__KaisersealId = 13;
    public const int Currency__TombsealId = 14;
    public const int Currency__GemBrilliantId = 15;
    public const int Currency__LadderHonorId = 16;
    public const int Currency__ArenaHonorId = 17;
    public const int Currency__ArmyHonorId = 18;
    public const int Currency__PlayerExp = 19;
    public const int Currency__HeroExp = 20;

    public const int UiTask__AchieveTab__Hero = 1;
    public const int UiTask__AchieveTab__Equip = 2;
    public const int UiTask__AchieveTab__Fight = 3;

    /// <summary>
    /// Hook help ids are long constants 1 to 7, so they compare with long-typed ids without a cast.
    /// </summary>
    public const long hookHelpID_CityMap = 1L;
    public const long hookHelpID_TipsTransfer = 2L;
    public const long hookHelpID_MainTransfer = 3L;
    public const long hookHelpID_MainTransferAndFindNpc = 4L;
    public const long hookHelpID_NameLable = 5L;
    public const long hookHelpID_TaskManagerDoTask = 6L;
    public const long hookHelpID_Story = 7L;
}
