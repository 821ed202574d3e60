using System.Linq;
using DataBaseSpace;
using Msg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The bag, hero recruit and team formation, played from UI_Main's buttons through
/// their screens against the TestServer.
/// </summary>
public class BagRecruitTeamScreenTests
{
    const int Hero = 11008, OtherHero = 12004;

    static T Open<T>(string mainButton) where T : Component
    {
        TestGame.Tap(Logic_Main.Ui_main, mainButton);
        T screen = null;
        Assert.True(EngineLoop.RunUntil(() => (screen = Object.FindObjectOfType<T>()) != null, 5));
        return screen;
    }

    /// <summary>A hero's model is art: the test supplies the Animator that the screens play it with.</summary>
    static void Model(int heroId)
    {
        string name = ResMan.Instance.LoadCSV_HeroInfo(heroId).HeroFightPrefab;
        Session.GetHeroBundle(name).LoadAsset<GameObject>(name).AddComponent<Animator>();
    }

    [Fact]
    public void BagShowsThePackAndItsUseAndHeroCompoundSendTheirRequests()
    {
        using TestServer server = TestGame.EnterTown();
        var pack = new SC_ItemPack();
        pack.item.AddRange(new[] { TestGame.Item(1, 21100001, 4), TestGame.Item(3, 30001, 10), TestGame.Item(4, 21100004, 7), TestGame.Item(5, 40002, 4) });
        server.Send(MsgCode.SC_ITEM_PACK, pack);
        // The pack comes with the town's entry, before the player can reach the bag.
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(21100001) == 4, 5));
        UI_Bag bag = Open<UI_Bag>("FunctionButton/ButtonMask1/FunctionButton/Button__bag/button__bag");
        Text cell = null;
        Assert.True(EngineLoop.RunUntil(() => bag.isActiveAndEnabled
            && (cell = bag.transform.Find("ItemList/ScrollRect/Items/widget_UI_Bag_Inventoryitem/text__item_num")?.GetComponent<Text>()) != null
            && cell.text == "4", 5));
        // A props-shop purchase while the bag is open shows the new count in its cell.
        var bought = new SC_ShopBuy { shopId = Client_Define.ShopID_Props };
        bought.item.Add(TestGame.Item(1, 21100001, 6));
        server.Send(MsgCode.SC_SHOP_BUY, bought);
        Assert.True(EngineLoop.RunUntil(() => cell.text == "6", 5));

        // The info panel's use button opens the batch use, whose confirm sends one of the item.
        TestGame.Tap(bag, "ItemList/ItemInfo_Directused/button__use");
        TestGame.Tap(bag, "UI_Bag_Batchuse/ButtonGroup/button__confirm");
        CS_ItemUse use = server.Receive(MsgCode.CS_ITEM_USE).ReadProtobuf<CS_ItemUse>();
        Assert.Equal(new[] { 1, 1 }, new[] { use.itemId, use.itemNum });
        var used = new SC_ItemUse();
        used.item.Add(TestGame.Item(1, 21100001, 3));
        used.currency.Add(new IntMap { key = (int)CurrencyEnum.Sliver, value = 500 });
        server.Send(MsgCode.SC_ITEM_USE, used);
        Assert.True(EngineLoop.RunUntil(() => cell.text == "3", 5));
        Text silver = TestGame.Find<Text>(Logic_Main.Ui_main, "RoleInfo/RoleInfoFrame/Silver/text__silver_num");
        Assert.Equal("500", silver.text);

        // The rune page: its fragments (3 to a rune) compound at most 2 of the 7; the rune's own
        // compound lists the page's items with their counts.
        TestGame.Tap(bag, "toggle_group/toggle__runematerial");
        Transform cells = bag.transform.Find("ItemList/ScrollRect/Items");
        Assert.True(EngineLoop.RunUntil(() => cell.text == "7" && cells.GetChild(1).Find("text__item_num").GetComponent<Text>().text == "4", 5));
        TestGame.Tap(bag, "ItemList/ItemInfo_Rune/button__compound");
        UI_Bag_Compound fragments = bag.gameObject.GetComponentInChildren<UI_Bag_Compound>();
        TestGame.Tap(fragments, "ItemInfo/CompoundNum/button__plusten");
        Assert.Equal("2", TestGame.Find<Text>(fragments, "ItemInfo/CompoundNum/text__use_num").text);
        TestGame.Tap(fragments, "ItemInfo/button__compound");
        CS_ItemCompound made = server.Receive(MsgCode.CS_ITEM_COMPOUND).ReadProtobuf<CS_ItemCompound>();
        Assert.Equal(new[] { 4, 2 }, new[] { made.itemId, made.num });
        TestGame.Tap(fragments, "button__close");
        EngineLoop.Click(cells.GetChild(1).gameObject);
        TestGame.Tap(bag, "ItemList/ItemInfo_Rune/button__compound");
        UI_Bag_RuneCompound runes = bag.gameObject.GetComponentInChildren<UI_Bag_RuneCompound>();
        Assert.Equal(new[] { "7", "4" }, runes.gameObject.GetComponentsInChildren<UI_Bag_RuneCompound_ItemController>().Select(r => TestGame.Find<Text>(r, "text__item_num").text));
        TestGame.Tap(runes, "button__close");

        // Ten pieces of hero 11008 compound into the hero, which the compound screen shows; a
        // compound that gives a hero leaves the currency as it was.
        Model(Hero);
        TestGame.Tap(bag, "toggle_group/toggle__heropieces");
        Assert.True(EngineLoop.RunUntil(() => cell.text == "10", 5));
        TestGame.Tap(bag, "ItemList/ItemInfo_HeroPieces/button__recruit");
        CS_ItemCompound compound = server.Receive(MsgCode.CS_ITEM_COMPOUND).ReadProtobuf<CS_ItemCompound>();
        Assert.Equal(new[] { 3, 1 }, new[] { compound.itemId, compound.num });
        var gained = new SC_ItemCompound { hero = NewHero(Hero) };
        gained.item.Add(TestGame.Item(3, 30001, 0));
        gained.currency.Add(new IntMap { key = (int)CurrencyEnum.Sliver, value = 1 });
        server.Send(MsgCode.SC_ITEM_COMPOUND, gained);
        UI_Bag_HeroComPound shown = null;
        Assert.True(EngineLoop.RunUntil(() => (shown = Object.FindObjectOfType<UI_Bag_HeroComPound>()) != null
            && shown.transform.Find("button__confirm").gameObject.activeSelf, 5));
        Assert.True(ClientDateBase.Instance().HeroData.HaveHero(Hero));
        Assert.Equal("500", silver.text);
        Assert.NotNull(UIManager.Instance.GetUiEffectcanvas("UI_Bag_HeroComPound").worldCamera.transform.Find("Hero11008"));
    }

    [Fact]
    public void RecruitDrawSendsItsRequestAndShowsTheHeroGained()
    {
        using TestServer server = TestGame.EnterTown();
        // The recruit scene and the models are art: the test supplies the cameras that the screen
        // turns, and the Animators of the camp's tavern model and of the hero drawn.
        GameObject scene = LoaderManager.Instance.Load_MountScene("Scene_Recruit");
        TestGame.Art(scene, "Recruit/Human/HumCamera", typeof(Camera));
        TestGame.Art(scene, "Recruit/Orc/OrcCamera", typeof(Camera));
        Model(10001005);
        Model(OtherHero);

        TestGame.Tap(Logic_Main.Ui_main, "ActivityEntrance/ActivityMask/Grid_activity/Activity1/button__recruit");
        server.Receive(MsgCode.CS_HERO_TAVERN_INFO);
        // No tokens, and the free draw comes in two seconds.
        server.Send(MsgCode.SC_HERO_TAVERN_INFO, new SC_TavernInfo { orcCount = 0, freeTime = 2 });
        UI_HeroRecruit recruit = null;
        Assert.True(EngineLoop.RunUntil(() => (recruit = Object.FindObjectOfType<UI_HeroRecruit>()) != null && recruit.isActiveAndEnabled, 5));
        // The tavern of the player's camp (orc, camp 1) stands in the scene.
        Transform tavern = ClientSystem.Instance.GetSystem<System_UIScence>().GetScence("Scene_Recruit").transform;
        Assert.True(EngineLoop.RunUntil(() => tavern.Find("Recruit/Orc/Hero10001005") != null, 5));

        // The camp's free draw, once its countdown has run out.
        EngineLoop.RunSeconds(3f);
        TestGame.Tap(recruit, "Recruit/RecruitInfo/button__one");
        Assert.False(recruit.transform.Find("Purchase").gameObject.activeSelf);
        CS_TavernExtract draw = server.Receive(MsgCode.CS_HERO_TAVERN_EXTRACT).ReadProtobuf<CS_TavernExtract>();
        Assert.Equal(1, draw.camp);
        Assert.False(draw.isTen);
        var drawn = new SC_TavernExtract { orcCount = 4, freeTime = 600 };
        drawn.hero.Add(NewHero(OtherHero));
        drawn.posType.Add(new IntMap { key = 0, value = (int)eHeroRecruitResultType.Result_HeroRandom });
        server.Send(MsgCode.SC_HERO_TAVERN_EXTRACT, drawn);
        Assert.True(EngineLoop.RunUntil(() => recruit.transform.Find("GetOneShow/button__confirm").gameObject.activeInHierarchy, 10));
        Assert.True(recruit.transform.Find("HeroShow/Stars").gameObject.activeInHierarchy);
        Assert.NotNull(UIManager.Instance.GetUiEffectcanvas("UI_HeroRecruit").worldCamera.transform.Find("Hero12004"));
        Assert.True(ClientDateBase.Instance().HeroData.HaveHero(OtherHero));
    }

    [Fact]
    public void TeamPlacesATappedHeroInAFreeSlotAndReturnSendsTheFormation()
    {
        using TestServer server = TestGame.EnterTown();
        var heroes = new SC_HeroList();
        heroes.hero.AddRange(new[] { NewHero(Hero), NewHero(OtherHero) });
        server.Send(MsgCode.SC_HERO_LIST, heroes);
        var formations = new SC_FormationList();
        formations.info.Add(new FormationInfo { formationType = 1 });
        formations.info[0].formation.Add(new IntMap { key = 0, value = Hero });
        server.Send(MsgCode.SC_FORMATION_LIST, formations);
        // The team scene is art: the test supplies its six slots (slot 5 - i under "(i)") and the
        // models' root; a hero's model is art too, with the bone that the placing effect finds.
        GameObject scene = LoaderManager.Instance.Load_MountScene("Scene_Team");
        for (int i = 5; i >= 0; i--)
            TestGame.Art(scene, "Scene/model/ui_scene_03_02 (" + i + ")/Ui_scene_02", typeof(UI_Team_ScenceController));
        TestGame.Art(scene, "Npc");
        string model = ResMan.Instance.LoadCSV_HeroInfo(OtherHero).HeroFightPrefab;
        TestGame.Art(Session.GetHeroBundle(model).LoadAsset<GameObject>(model), "model/Dummy5");
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().TeamData.isHeroOnFormation(Hero), 5));

        UI_Team team = Open<UI_Team>("FunctionButton/ButtonMask1/FunctionButton/Button__team/button__team");
        Assert.True(EngineLoop.RunUntil(() => team.isActiveAndEnabled, 5));
        UI_Team_HeroControllers card = null;
        foreach (Transform child in team.transform.Find("HeroList/ScrollRect/HeroList"))
            if (child.GetComponent<UI_Team_HeroControllers>().OriginInfo.CHeroInFo.Id == OtherHero) card = child.GetComponent<UI_Team_HeroControllers>();
        EngineLoop.Click(card.gameObject);
        // The hero's model stands in the team scene.
        Assert.NotNull(ClientSystem.Instance.GetSystem<System_UIScence>().GetScence("Scene_Team").transform.Find("Npc/" + OtherHero));

        TestGame.Tap(team, "Title/button__return");
        FormationInfo sent = server.Receive(MsgCode.CS_SET_FORMATION).ReadProtobuf<CS_SetFormation>().info;
        Assert.Equal(1, sent.formationType);
        Assert.Equal(new[] { Hero, OtherHero, -1, -1, -1, -1 }, sent.formation.Select(p => p.value));
    }

    /// <summary>A hero as the server sends it: level 1, with its four skills.</summary>
    static HeroInfo NewHero(int heroId)
    {
        var hero = new HeroInfo { heroId = heroId, quality = 1, lv = 1 };
        for (int i = 0; i < 4; i++) hero.skill.Add(new HeroSkillInfo { lv = 1 });
        return hero;
    }
}
