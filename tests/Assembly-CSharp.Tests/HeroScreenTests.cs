using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Heroes and runes as a player plays them: from UI_Main's hero button, through UI_Hero and
/// the panels its buttons open, against the TestServer. The hero's background scene and figure are
/// art: the test supplies the scene's "Main Camera" and the figure's Animator and "model/Dummy5".
/// </summary>
public class HeroScreenTests : IDisposable
{
    const int Hero = 11008;
    readonly List<string> exceptions = new List<string>();
    UI_Hero ui;

    public void Dispose() { Application.logMessageReceived -= OnLog; }

    void OnLog(string text, string stack, LogType type)
    {
        if (type == LogType.Exception) exceptions.Add(text);
    }

    [Fact]
    public void HeroScreenListsTheHeroesUpgradesOneAndOpensEachPanel()
    {
        using TestServer server = OpenHeroScreen(HeroInfo(), TestGame.Item(9, 21100014, 2), TestGame.Item(2, 20001, 1));

        // The list holds the hero table's heroes; the one of the login reply is owned and chosen.
        UI_Hero_HeroItem[] items = ui.transform.Find("HeroList/HeroList/ScrollRect/AllHeroes").GetComponentsInChildren<UI_Hero_HeroItem>();
        Assert.Equal(Hero, ((C_HeroInFo)items[0].GetData()).Id);
        Assert.Equal(new[] { Hero }, items.Where(i => !Find<Image>(i, "image__nonelabel").enabled).Select(i => ((C_HeroInFo)i.GetData()).Id));
        Assert.True(items.Length > 1);
        Assert.Equal("Human hero", Find<Text>(ui, "HeroList/HeroNameBg/text__hero_name").text);
        Tap("HeroList/button__view");
        Assert.Equal("1", Find<Text>(ui, "UI_Hero_HeroInfo/HeroLevelFrame/text__hero_level").text);

        Tap("UI_Hero_HeroProperty/toggle__skill1");
        Assert.True(Shown("UI_Hero_HeroProperty/UI_SkillLevelup_SkillInfo"));
        Tap("UI_Hero_HeroProperty/UI_SkillLevelup_SkillInfo/button__close");

        // Equipment: the slot opens its info on the strengthen tab; forge and succinct are its tabs.
        Tap("UI_Hero_HeroEquip/Equip_group/Equip1");
        Assert.True(Shown("UI_Hero_EquipInfo/EquipStrengthen"));
        Tap("UI_Hero_EquipInfo/toggle_group/toggle__forge");
        Assert.True(Shown("UI_Hero_EquipInfo/EquipForge"));
        // Its cost: the two upgrade items that lead to the next grade (Equip 1010 to 1011).
        Assert.Equal("2", Find<Text>(ui, "UI_Hero_EquipInfo/EquipForge/ForgeConsume/Material1/text__item_num").text);
        Tap("UI_Hero_EquipInfo/toggle_group/toggle__succinct");
        Assert.True(Shown("UI_Hero_EquipInfo/EquipSuccinct") && !Shown("UI_Hero_EquipInfo/EquipForge"));
        Tap("UI_Hero_EquipInfo/button__close");

        // Upgrade: one exp item for the hero; the reply raises the level shown and spends the item.
        Tap("UI_Hero_FunctionButton/button__upgrade");
        Tap("UI_Hero_Upgrade/Grid_Upgrade/Item1/button__upgrade");
        var exp = server.Receive(MsgCode.CS_HERO_ADD_EXP).ReadProtobuf<Msg.CS_HeroExp>();
        Assert.Equal((Hero, 21100014, 1), (exp.heroId, exp.itemId, exp.itemNum));
        var reply = new Msg.SC_HeroExp { heroId = Hero, lv = 2, exp = 30 };
        reply.item.Add(TestGame.Item(9, 21100014, 1));
        server.Send(MsgCode.SC_HERO_ADD_EXP, reply);
        Assert.True(EngineLoop.RunUntil(() => Find<Text>(ui, "UI_Hero_HeroInfo/HeroLevelFrame/text__hero_level").text == "2", 5));
        Assert.Equal("1", Find<Text>(ui, "UI_Hero_Upgrade/Grid_Upgrade/Item1/text__item_num").text);
        Tap("UI_Hero_Upgrade/button__close");

        Tap("UI_Hero_FunctionButton/button_risingstar");
        Assert.True(Shown("UI_Hero_RisingStar/RisingStarInfo"));
        Tap("UI_Hero_RisingStar/button__close");

        // Runes: a gem slot opens the inlay list of the bag's gems; picking one asks to set it.
        Tap("UI_Hero_FunctionButton/button__rune");
        Assert.True(Shown("UI_Rune") && Shown("UI_Rune_InfoPanel"));
        Tap("UI_Rune/RunePosition/Position1");
        Assert.True(Shown("UI_Rune_InlayPanel"));
        Tap("UI_Rune_InlayPanel/ScrollRect_RuneList/Scroll00");
        var inlay = server.Receive(MsgCode.CS_HERO_RUNE_INLAY).ReadProtobuf<Msg.CS_HeroRuneInlay>();
        Assert.Equal((Hero, 2, 1), (inlay.heroId, inlay.itemId, inlay.pos));
        Tap("UI_Rune/button__close");

        // Decompose shows what the hero gives back: its talent's 5 hero chips.
        Tap("UI_Hero_FunctionButton/button__decompose");
        Assert.True(UINewManager.HasWindowOpened<UI_Hero_Decompose>());
        Assert.Equal("5", GameObject.Find("UI_Hero_Decompose").transform.Find("ItemList/Item(Clone)/text__item_num").GetComponent<Text>().text);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void ARuneOfAKindAlreadySetShowsItsMessageAndSendsNothing()
    {
        // Rune 40002 (a kind that allows one) is set in slot 18; the bag's other one is picked for
        // the empty slot 19, open to a hero of quality 2 (RuneOpen.csv).
        Msg.HeroInfo hero = HeroInfo();
        hero.quality = 2;
        hero.rune.Add(new Msg.IntMap { key = 18, value = 40002 });
        using TestServer server = OpenHeroScreen(hero, TestGame.Item(5, 40002, 1));
        Tap("HeroList/button__view");
        Tap("UI_Hero_FunctionButton/button__rune");
        Tap("UI_Rune/RunePosition/Position19");
        Tap("UI_Rune_InlayPanel/ScrollRect_RuneList/Scroll00");

        Assert.Equal("A rune of this kind is already set.", TestGame.Tip());
        // Nothing was sent: the next packet is the one sent after.
        Session.Send(MsgCode.CS_HERO_TAVERN_INFO);
        Assert.Equal(MsgCode.CS_HERO_TAVERN_INFO, server.Receive().Code);
        Assert.Empty(exceptions);
    }

    /// <summary>
    /// Enters the town with the hero in the login reply and the items in the bag, supplies the
    /// hero's art, and opens UI_Hero from UI_Main's hero button.
    /// </summary>
    TestServer OpenHeroScreen(Msg.HeroInfo hero, params Msg.ItemInfo[] bag)
    {
        Msg.SC_Login login = TestGame.PlayerLogin();
        login.selfInfo.hero.Add(hero);
        TestServer server = TestGame.EnterTown(login);
        // From here on, an exception of the hero screens fails the test.
        Application.logMessageReceived += OnLog;
        var pack = new Msg.SC_ItemPack();
        pack.item.AddRange(bag);
        server.Send(MsgCode.SC_ITEM_PACK, pack);
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.isInit, 5));

        // The engine's load of the hero's art: its background scene's camera, its figure's
        // Animator and the bone where an upgrade's effect plays.
        C_HeroInFo table = ResMan.Instance.LoadCSV_HeroInfo(Hero);
        TestGame.Art(SingletonGeneric<LoaderManager>.Instance.Load_MountScene(table.HeroBgPrefab), "Main Camera");
        GameObject figure = Session.GetHeroBundle(table.HeroFightPrefab).LoadAsset<GameObject>(table.HeroFightPrefab);
        figure.AddComponent<Animator>();
        TestGame.Art(figure, "model/Dummy5");

        EngineLoop.Click(Logic_Main.Ui_main.transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__hero/button__hero").gameObject);
        Assert.True(EngineLoop.RunUntil(() => UIManager.Instance.IsUiActivity<UI_Hero>(), 5));
        ui = (UI_Hero)UIManager.Instance.GetUi<UI_Hero>();
        EngineLoop.RunSeconds(0.5f);
        return server;
    }

    /// <summary>A tap on the hero screen's child, then time for the panels' slides.</summary>
    void Tap(string path)
    {
        EngineLoop.Click(ui.transform.Find(path).gameObject);
        EngineLoop.RunSeconds(1);
    }

    bool Shown(string path) { return ui.transform.Find(path).gameObject.activeInHierarchy; }

    static T Find<T>(Component screen, string path) { return TestGame.Find<T>(screen, path); }

    /// <summary>Hero 11008 at level 1 with its four skills and its first equipment (1010) open.</summary>
    static Msg.HeroInfo HeroInfo()
    {
        var hero = new Msg.HeroInfo { heroId = Hero, quality = 1, lv = 1 };
        for (int i = 0; i < 4; i++) hero.skill.Add(new Msg.HeroSkillInfo { lv = 1 });
        var equip = new Msg.EquipInfo { equipId = 0, equipDataId = 1010, lv = 1, open = true };
        for (int i = 0; i < 4; i++) equip.wash.Add(new Msg.WashInfo { washId = i, attr = new Msg.IntMap { key = 4, value = 50 } });
        hero.equip.Add(equip);
        return hero;
    }
}
