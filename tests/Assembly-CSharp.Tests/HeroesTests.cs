/*
 * Checks the rules below the bag, hero, recruit and formation screens. Server replies go through
 * the server field inherited from LaunchedTests, and Reply waits until a predicate shows the
 * handler applied them. Bag and Currency instead write straight into BagData and CurrencyData. The
 * rules are then read from ClientDateBase and from the hero controllers of ClientControllerCenter.
 * Helpers at the end build the protobuf messages: each hero gets four level-1 skills and each
 * equipment gets four wash properties.
 */
using System;
using System.Linq;
using DataBaseSpace;
using Msg;
using UI_Enum;
using UI_Interface;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that bag, heroes, recruit and team formation rest on (their jobs are played through the
/// screens in BagRecruitTeamScreenTests and HeroScreenTests): the server's replies go through the
/// game's own handlers (BagMsg, HeroMsg, HeroTavernMsg, TeamFormationMsg) into ClientDateBase, and
/// the rules are tested on the data classes and Controller_Hero_* below the screens.
/// Hero 11008 and its equipment 1010 (forges into 1011) come from the shipped tables.
/// </summary>
public class HeroesTests : LaunchedTests
{
    /// <summary>
    /// Both ids are looked up in the shipped hero table as well as in HeroData.
    /// </summary>
    const int Hero = 11008, OtherHero = 12004;

    static ClientDateBase Data { get { return ClientDateBase.Instance(); } }

    /// <summary>
    /// Fails unless the predicate holds within RunUntil's limit of 5.
    /// </summary>
    void Reply(short code, object message, Func<bool> applied)
    {
        server.Send(code, message);
        Assert.True(EngineLoop.RunUntil(applied, 5));
    }

    [Fact]
    public void BagMergesByServerIdSortsByColourAndSkipsUnknownItems()
    {
        BagData bag = Data.BagData;
        // An empty update does not count as initialising the bag.
        bag.UpdateBagData(new System.Collections.Generic.List<Msg.ItemInfo>());
        Assert.False(bag.isInit);

        // Item 99999 is unknown and dropped. The other four sort by colour, not by server id or
        // arrival order.
        bag.UpdateBagData(new System.Collections.Generic.List<Msg.ItemInfo>
        {
            TestGame.Item(9, 99999, 1), TestGame.Item(1, 21100001, 1), TestGame.Item(2, 21100014, 1), TestGame.Item(3, 21100002, 1), TestGame.Item(4, 21100003, 1),
        });
        Assert.True(bag.isInit);
        Assert.Equal(new[] { 21100014, 21100003, 21100002, 21100001 }, bag.GetItemListByType(UIBagTypeEnum.General).Select(i => i.Id));

        // Entries merge by server id: id 3 gets count 5, id 1 with count 0 removes 21100001, and
        // id 5 adds 20001, which is outside the General list.
        bag.UpdateBagData(new System.Collections.Generic.List<Msg.ItemInfo> { TestGame.Item(3, 21100002, 5), TestGame.Item(1, 21100001, 0), TestGame.Item(5, 20001, 2) });
        Assert.Equal(new[] { 21100014, 21100003, 21100002 }, bag.GetItemListByType(UIBagTypeEnum.General).Select(i => i.Id));
        Assert.Equal(5, bag.CompareItemIDGetItemCount(UIBagTypeEnum.General, 21100002));
        Assert.Equal(3, bag.CompareItemIDGetItemSeverID(UIBagTypeEnum.General, 21100002));
        // -1 is the not-found answer within the General type, while the count overload without a
        // type still finds the 2.
        Assert.Equal(-1, bag.CompareItemIDGetItemSeverID(UIBagTypeEnum.General, 20001));
        Assert.Equal(2, bag.CompareItemIDGetItemCount(20001));
    }

    [Fact]
    public void HeroListIsFilledAtLoginOnceAndShowsFormationThenHigherLevelsFirst()
    {
        HeroData heroes = Data.HeroData;
        // Only the first login fill is kept; the second, with Hero, is ignored.
        heroes.InitDataWhenLogin(new System.Collections.Generic.List<Msg.HeroInfo> { HeroInfo(OtherHero, 1) });
        heroes.InitDataWhenLogin(new System.Collections.Generic.List<Msg.HeroInfo> { HeroInfo(Hero, 1) });
        Assert.False(heroes.HaveHero(Hero));
        // Job type 5 lists as many heroes as the hero table holds, owned or not, while job type 2
        // lists none here.
        Assert.Equal(LoaderManager.Instance.GetTable<HeroCTable>().GetAllHeroData().Count, heroes.GetHeroListByHeroJobType(5).Count);
        Assert.Empty(heroes.GetHeroListByHeroJobType(2));

        var list = new SC_HeroList();
        list.hero.Add(HeroInfo(Hero, 5));
        Reply(MsgCode.SC_HERO_LIST, list, () => heroes.HaveHero(Hero));
        // Level decides while neither hero is in formation: Hero at level 5 comes before OtherHero
        // at level 1.
        Assert.Equal(new[] { Hero, OtherHero }, Sorted(heroes));
        Reply(MsgCode.SC_FORMATION_LIST, Formations(Formation(1, 0, OtherHero)), () => Data.TeamData.isHeroOnFormation(OtherHero));
        // Once OtherHero is placed in formation 1, it comes first despite its lower level.
        Assert.Equal(new[] { OtherHero, Hero }, Sorted(heroes));
    }

    static int[] Sorted(HeroData heroes)
    {
        var shown = heroes.GetHeroListByHeroJobType(5);
        heroes.SortHeroList(ref shown);
        // The owned two come before the table's other heroes.
        return shown.Select(h => h.Id).Take(2).ToArray();
    }

    [Fact]
    public void RuneInlayReplyPlacesClearsAndSkipsUnknownItems()
    {
        var pack = new SC_ItemPack();
        pack.item.AddRange(new[] { TestGame.Item(2, 20001, 2), TestGame.Item(4, 40001, 1) });
        Reply(MsgCode.SC_ITEM_PACK, pack, () => Data.BagData.isInit);
        var list = new SC_HeroList();
        list.hero.Add(HeroInfo(Hero, 1));
        Reply(MsgCode.SC_HERO_LIST, list, () => Data.HeroData.HaveHero(Hero));
        // This is a live reference to the slot dictionary, and the waits below read it as the
        // handler changes it.
        var runes = Data.HeroData.GetHeroInfoFromHeroID(Hero).RunePostionDic;

        // The server id is looked up among the runes, then among the gems.
        var gem = new SC_HeroRuneInlay { heroId = Hero, itemId = 2, pos = 1 };
        gem.item.Add(TestGame.Item(2, 20001, 1));
        Reply(MsgCode.SC_HERO_RUNE_INLAY, gem, () => runes.ContainsKey(1));
        Assert.Equal(20001, runes[1]);
        Assert.Equal(1, Data.BagData.CompareItemIDGetItemCount(20001));
        // Server id 4 is rune 40001, placed in slot 17.
        Reply(MsgCode.SC_HERO_RUNE_INLAY, new SC_HeroRuneInlay { heroId = Hero, itemId = 4, pos = 17 }, () => runes.ContainsKey(17));
        Assert.Equal(40001, runes[17]);

        // An unknown item changes neither the slots nor the bag.
        var unknown = new SC_HeroRuneInlay { heroId = Hero, itemId = 77, pos = 2 };
        unknown.item.Add(TestGame.Item(2, 20001, 0));
        // Sent without its own wait. The slot-2 and bag checks run only after the following clear
        // of slot 1 has been seen.
        server.Send(MsgCode.SC_HERO_RUNE_INLAY, unknown);
        // itemId -1 with a position clears just that slot.
        Reply(MsgCode.SC_HERO_RUNE_INLAY, new SC_HeroRuneInlay { heroId = Hero, itemId = -1, pos = 1 }, () => !runes.ContainsKey(1));
        Assert.False(runes.ContainsKey(2));
        // The unknown reply's count of 0 for server id 2 was not applied, so the gem count is
        // still 1.
        Assert.Equal(1, Data.BagData.CompareItemIDGetItemCount(20001));

        // itemId -1 with pos -1 empties every slot.
        Reply(MsgCode.SC_HERO_RUNE_INLAY, new SC_HeroRuneInlay { heroId = Hero, itemId = -1, pos = -1 }, () => runes.Count == 0);
    }

    [Fact]
    public void EquipmentRedDotsFollowStrengthenForgeSuccinctGemAndOpenRules()
    {
        var list = new SC_HeroList();
        // Equipment 501 is 1010 at level 2 and open, and 502 is 2010 at level 1 and locked.
        list.hero.Add(HeroInfo(Hero, 1, Equip(501, 1010, 2, true), Equip(502, 2010, 1, false)));
        Reply(MsgCode.SC_HERO_LIST, list, () => Data.HeroData.HaveHero(Hero));
        C_HeroInFo hero = Data.HeroData.GetHeroInfoFromHeroID(Hero);
        EquipInFo open = hero.GetEquipInfoBySeverId(501), closed = hero.GetEquipInfoBySeverId(502);
        ClientController_Hero rules = ClientControllerCenter.Instance().ClientControllerHero;
        // Before any currency or material is given, the open equipment shows no mark.
        Assert.False(rules.JudgeCanPromote_Equip(hero, open));

        // Strengthen: level 2 needs a hero of level 2 (EquipStrengthen row 2) and 200 silver.
        Currency(CurrencyEnum.Sliver, 200);
        // 200 silver is not enough while the hero is at level 1.
        Assert.False(rules.GetStrengthenController().JudgeEquipCanStrength(hero, open));
        Reply(MsgCode.SC_HERO_ADD_EXP, new SC_HeroExp { heroId = Hero, lv = 2 }, () => hero.HeroLv == 2);
        Assert.True(rules.GetStrengthenController().JudgeEquipCanStrength(hero, open));
        Currency(CurrencyEnum.Sliver, 199);
        // Currency sets the balance rather than adding to it, so 199 is one short of the 200
        // needed.
        Assert.False(rules.GetStrengthenController().JudgeEquipCanStrength(hero, open));

        // Forge: at the strengthen limit, with 2 of material 10001 and 100 gold.
        Bag(TestGame.Item(6, 10001, 1));
        Currency(CurrencyEnum.Gold, 100);
        Assert.False(rules.GetForgeController().JudgeEquipCanForge(open));
        Bag(TestGame.Item(6, 10001, 2));
        // Forging passes with silver left at 199, and this one passing check lights the
        // equipment's overall mark.
        Assert.True(rules.GetForgeController().JudgeEquipCanForge(open));
        Assert.True(rules.JudgeCanPromote_Equip(hero, open));
        // The locked equipment cannot be forged even with the materials present.
        Assert.False(rules.GetForgeController().JudgeEquipCanForge(closed));

        // Succinct: 2 of item 21100001 per usable property and 1000 silver each.
        Currency(CurrencyEnum.Sliver, 1000);
        // Silver is now 1000, and server id 7 is set to 1 and then 2 of item 21100001.
        Bag(TestGame.Item(7, 21100001, 1));
        Assert.False(rules.GetSunccinctController().JudgeEquipCanSunccinct(open));
        Bag(TestGame.Item(7, 21100001, 2));
        Assert.True(rules.GetSunccinctController().JudgeEquipCanSunccinct(open));

        // A gem in the bag lights every opened equipment with a usable gem position.
        Assert.False(rules.GetInalyController().JudgeHaveGemCanPromote(open));
        Bag(TestGame.Item(8, 20001, 1));
        Assert.True(rules.GetInalyController().JudgeHaveGemCanPromote(open));

        // A locked slot counts only as "can be opened": position 1 opens at hero level 10.
        Assert.False(rules.JudgeCanPromote_Equip(hero, closed));
        Reply(MsgCode.SC_HERO_ADD_EXP, new SC_HeroExp { heroId = Hero, lv = 10 }, () => hero.HeroLv == 10);
        Assert.True(rules.JudgeCanPromote_Equip(hero, closed));
        Assert.Equal("-1", rules.GetEquipItemCanOpenController().CanTOpenShopTips(hero, closed));
    }

    [Fact]
    public void HeroRedDotsFollowRisingSkillUpgradeAndRuneRules()
    {
        var list = new SC_HeroList();
        list.hero.Add(HeroInfo(Hero, 1));
        Reply(MsgCode.SC_HERO_LIST, list, () => Data.HeroData.HaveHero(Hero));
        C_HeroInFo hero = Data.HeroData.GetHeroInfoFromHeroID(Hero), unowned = ResMan.Instance.LoadCSV_HeroInfo(OtherHero);
        ClientController_Hero rules = ClientControllerCenter.Instance().ClientControllerHero;
        IUiSystemPromoteObserver heroes = Data.HeroData;
        // A level-1 hero with no items or currency given has no mark.
        Assert.False(heroes.JudgeCanPromote());

        // A skill needs 1 of item 30001; rising needs 10 of it and 1000 gold.
        Bag(TestGame.Item(3, 30001, 1));
        // One 30001 lights a skill but not rising. Even 10 of them still need 1000 gold.
        Assert.True(rules.GetSkillCanUpgradeController().JudgeCanPromote(hero));
        Assert.False(rules.GetRisingCanUpgradeController().JudgeCanPromote(hero));
        Bag(TestGame.Item(3, 30001, 10));
        Assert.False(rules.GetRisingCanUpgradeController().JudgeCanPromote(hero));
        Currency(CurrencyEnum.Gold, 1000);
        Assert.True(rules.GetRisingCanUpgradeController().JudgeCanPromote(hero));
        Assert.True(heroes.JudgeCanPromote());
        // The unowned table hero stays off with the same items and gold.
        Assert.False(rules.JudgeCanPromote_Hero(unowned));

        // Upgrade: an exp item and a hero below the player's level.
        Bag(TestGame.Item(9, 21100014, 1));
        // The exp item alone is not enough; raising the player to level 2 makes the level-1 hero
        // upgradable.
        Assert.False(rules.GetUpgradeController().JudgeCanPromote(hero));
        Data.PlayerInfoData.test__UpdateLv(2);
        Assert.True(rules.GetUpgradeController().JudgeCanPromote(hero));

        // Runes: the gem positions 1-16 are open at hero level 1, the rune positions 17-20 only at
        // quality 2.
        Bag(TestGame.Item(4, 40001, 1));
        // Rune 40001 does not light the mark, because its positions 17-20 stay closed at quality
        // 1.
        Assert.False(rules.CanRunePromote(hero));
        Bag(TestGame.Item(2, 20001, 1));
        Assert.True(rules.CanRunePromote(hero));
        for (int pos = 1; pos <= 16; pos++)
            hero.RunePostionDic.Add(pos, 20001);
        // Once all sixteen gem positions hold a gem, the spare gem has nowhere to go and the mark
        // goes off.
        Assert.False(rules.CanRunePromote(hero));
    }

    [Fact]
    public void DecomposedHeroFallsBackToItsFourSkillsAtLevelOne()
    {
        var list = new SC_HeroList();
        list.hero.Add(HeroInfo(Hero, 1));
        // Skills are raised to level 2 so that the reset to level 1 after decomposing can be seen.
        list.hero[0].skill.ForEach(s => s.lv = 2);
        Reply(MsgCode.SC_HERO_LIST, list, () => Data.HeroData.HaveHero(Hero));
        Reply(MsgCode.SC_HERO_DECOMPOSE, new SC_DecomposeHero { heroId = Hero }, () => !Data.HeroData.HaveHero(Hero));

        // Shown again as unowned: the table's four skills, each at level 1 and checkable for the
        // hero screen's upgrade mark (1 of item 30001 each).
        C_HeroInFo hero = Data.HeroData.GetHeroInfoFromHeroID(Hero);
        Assert.Equal(new[] { 1, 1, 1, 1 }, hero.SkillInfoList.Select(s => s.SkillLv));
        Bag(TestGame.Item(3, 30001, 1));
        Controller_Hero_Skill skills = ClientControllerCenter.Instance().ClientControllerHero.GetSkillCanUpgradeController();
        Assert.All(hero.SkillInfoList, s => Assert.True(skills.JudgeSkillCanPromote(s, hero.HeroLv)));
    }

    [Fact]
    public void RecruitRedDotFollowsTheCampTokenAndTheFreeDraw()
    {
        IUiSystemPromoteObserver recruit = Data.HeroRecruitData;
        // With freeTime 600 there is no free draw to light the mark; freeTime 0 below supplies
        // one.
        Data.HeroRecruitData.InitData(new SC_TavernInfo { freeTime = 600 });
        Assert.False(recruit.JudgeCanPromote());
        Bag(TestGame.Item(1, 21100002, 1));
        Assert.False(recruit.JudgeCanPromote());
        Bag(TestGame.Item(2, 21100003, 1));
        // The token that counts follows the camp. Before camp 1 is set, 21100003 lights the mark
        // and 21100002 alone does not.
        Assert.True(recruit.JudgeCanPromote());

        Data.PlayerInfoData.Init(new SC_Login { info = new PlayerInfo { camp = 1 }, selfInfo = new SelfInfo() });
        Bag(TestGame.Item(1, 21100002, 0));
        // With camp 1 set and 21100002 removed, 21100003 no longer lights the mark.
        Assert.False(recruit.JudgeCanPromote());
        Data.HeroRecruitData.InitData(new SC_TavernInfo { freeTime = 0 });
        Assert.True(recruit.JudgeCanPromote());
    }

    [Fact]
    public void FormationEditIsResentOnTownEntryUntilTheServerConfirmsIt()
    {
        var list = new SC_HeroList();
        list.hero.Add(HeroInfo(Hero, 1));
        list.hero.Add(HeroInfo(OtherHero, 1));
        Reply(MsgCode.SC_HERO_LIST, list, () => Data.HeroData.HaveHero(OtherHero));
        TeamData team = Data.TeamData;
        Reply(MsgCode.SC_FORMATION_LIST, Formations(Formation(1, 2, Hero)), () => team.isHeroOnFormation(Hero));

        // An edit made on the team screen and not yet confirmed is sent when the town is entered
        // again (TownStage).
        team.UpdateTeamInfoByClient(false, 0, Data.HeroData.GetHeroInfoFromHeroID(OtherHero));
        // correctDate sends the pending edit as formation type 1 with six slots, with empty slots
        // sent as -1.
        team.correctDate();
        Packet sent = server.Receive();
        Assert.Equal(MsgCode.CS_SET_FORMATION, sent.Code);
        FormationInfo info = sent.ReadProtobuf<CS_SetFormation>().info;
        Assert.Equal(1, info.formationType);
        Assert.Equal(new[] { OtherHero, -1, Hero, -1, -1, -1 }, info.formation.Select(p => p.value));

        var observer = new Observer();
        team.Add(observer);
        // The confirmation notifies the added observer once, and the hero list then follows slot
        // order.
        Reply(MsgCode.SC_SET_FORMATION, new SC_SetFormation { info = info }, () => observer.Calls == 1);
        Assert.Equal(new[] { OtherHero, Hero }, team.GetTeamArrary__HeroList().Select(h => h.Id));
        // Once confirmed, nothing is resent: the next packet is the one sent after.
        team.correctDate();
        Session.Send(MsgCode.CS_HERO_TAVERN_INFO);
        Assert.Equal(MsgCode.CS_HERO_TAVERN_INFO, server.Receive().Code);
    }

    [Fact]
    public void FormationRulesForEmptySlotsAndTheSecretField()
    {
        TeamData team = Data.TeamData;
        // Before any formation reply, the padded list is empty rather than six nulls.
        Assert.Empty(team.GetTeamArrary__HeroList(true));
        var list = new SC_HeroList();
        list.hero.Add(HeroInfo(Hero, 1));
        Reply(MsgCode.SC_HERO_LIST, list, () => Data.HeroData.HaveHero(Hero));
        // Formations of other types leave the main one alone.
        team.InitFormationInfoBySever(new System.Collections.Generic.List<FormationInfo> { Formation(1, 5, Hero), Formation(3, 0, OtherHero) });

        // With true, the main formation comes back padded to six slots, with null wherever no hero
        // stands.
        Assert.Equal(new int?[] { null, null, null, null, null, Hero }, team.GetTeamArrary__HeroList(true).Select(h => h == null ? (int?)null : h.Id));
        // InstancePower equals the power of the one hero in the main formation.
        Assert.Equal(Data.HeroData.GetHeroInfoFromHeroID(Hero).HeroPower, Data.HeroData.InstancePower);

        // A secret-field edit is not a change of the main formation: nothing is resent.
        team.UpdateTeamInfoByClient(true, 0, Data.HeroData.GetHeroInfoFromHeroID(Hero));
        team.correctDate();
        Session.Send(MsgCode.CS_HERO_TAVERN_INFO);
        Assert.Equal(MsgCode.CS_HERO_TAVERN_INFO, server.Receive().Code);
        // The secret-field formation is read with the second flag, and it holds the edited hero
        // until cleared.
        Assert.Single(team.GetTeamArrary__HeroList(false, true));
        team.ClearSecretFiledFormationData();
        Assert.Empty(team.GetTeamArrary__HeroList(false, true));
    }

    sealed class Observer : ITeamArraryObserver
    {
        /// <summary>
        /// Counts how many times the team data has notified this observer.
        /// </summary>
        public int Calls;
        public void Invoke() { Calls++; }
    }

    /// <summary>
    /// Writes into BagData without a server message. Entries with a known server id are replaced,
    /// not added to.
    /// </summary>
    static void Bag(params Msg.ItemInfo[] items) { Data.BagData.UpdateBagData(items.ToList()); }

    /// <summary>
    /// Sets one currency's balance, replacing the previous value.
    /// </summary>
    static void Currency(CurrencyEnum type, int value) { Data.CurrencyData.UpdateCurrency(new IntMap { key = (int)type, value = value }); }

    /// <summary>
    /// Sets quality 1 and four level-1 skills; equipment is added only when given.
    /// </summary>
    static Msg.HeroInfo HeroInfo(int heroId, int lv, params Msg.EquipInfo[] equips)
    {
        var hero = new Msg.HeroInfo { heroId = heroId, quality = 1, lv = lv };
        for (int i = 0; i < 4; i++) hero.skill.Add(new HeroSkillInfo { lv = 1 });
        hero.equip.AddRange(equips);
        return hero;
    }

    /// <summary>One unlocked wash property per position, at half its maximum.</summary>
    static Msg.EquipInfo Equip(int serverId, int equipDataId, int lv, bool open)
    {
        var equip = new Msg.EquipInfo { equipId = serverId, equipDataId = equipDataId, lv = lv, open = open };
        for (int i = 0; i < 4; i++) equip.wash.Add(new WashInfo { washId = i, attr = new IntMap { key = 4, value = 50 } });
        return equip;
    }

    /// <summary>
    /// Builds a formation holding a single slot-to-hero pair.
    /// </summary>
    static FormationInfo Formation(int type, int slot, int heroId)
    {
        var info = new FormationInfo { formationType = type };
        info.formation.Add(new IntMap { key = slot, value = heroId });
        return info;
    }

    static SC_FormationList Formations(params FormationInfo[] infos)
    {
        var list = new SC_FormationList();
        list.info.AddRange(infos);
        return list;
    }
}
