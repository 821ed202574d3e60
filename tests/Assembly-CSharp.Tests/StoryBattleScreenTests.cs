using Msg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Story and battle (and the level up after a won fight), played from UI_Main through
/// their screens against the TestServer; the battle's scene and models are art, of which BattleArt
/// supplies the objects the code finds.
/// </summary>
public class StoryBattleScreenTests
{
    [Fact]
    public void StoryScreenShowsTheChaptersAndSendsFightSweepAndChest()
    {
        // UI_Main's story button asks for the story info; the reply opens UI_Story on its chapter.
        using TestServer server = TestGame.EnterTown(Login());
        EngineLoop.Click(Logic_Main.Ui_main.transform.Find("FunctionButton/ButtonMask2/FunctionButton/Button__story/button__story").gameObject);
        server.Receive(MsgCode.CS_STORY_INFO);
        var section = new SectionInfo { sectionId = 1, starNum = 3 };
        section.node.Add(new NodeInfo { nodeId = 1, star = 3, count = 5 });
        section.node.Add(new NodeInfo { nodeId = 2, star = 0, count = 5 });
        var info = new SC_DuplicateInfo { starNum = 3 };
        info.info.Add(section);
        server.Send(MsgCode.SC_STORY_INFO, info);
        UI_Story story = null;
        Assert.True(EngineLoop.RunUntil(() => (story = UnityEngine.Object.FindObjectOfType<UI_Story>()) != null && story.isActiveAndEnabled, 5));
        // Chapter 1's stars: the reply's 3 of its two nodes' 6.
        Assert.Equal("3/6", TestGame.Find<Text>(story, "Story_Stars/text__star_num").text);
        Assert.Equal("3", TestGame.Find<Text>(story, "Story_Stars/text__star_totalnum").text);
        Assert.Equal("Chapter Stars", TestGame.Find<Text>(story, "Story_Stars/text__star_num_title").text);
        Assert.Equal("Total Stars", TestGame.Find<Text>(story, "Story_Stars/text__star_totalnum_title").text);
        // The chapter's page is the scroll view's first copy of its template (child 0); its two
        // nodes show, the second (no stars yet) open to enter as the next.
        Transform point = story.transform.Find("ScrollRect/Content").GetChild(1).Find("Grid_Button/Point1");
        Transform next = point.parent.Find("Point2");
        Assert.True(point.gameObject.activeInHierarchy && next.gameObject.activeInHierarchy);
        Assert.True(point.Find("Grid_Stars/Star3/image__bright").gameObject.activeSelf);
        Assert.False(next.Find("Grid_Stars/Star1/image__bright").gameObject.activeSelf);
        Assert.True(TestGame.Find<Button>(next, "button__enter").enabled);

        // The node opens its fight panel; its challenge asks the server for the fight.
        EngineLoop.Click(point.Find("button__enter").gameObject);
        UI_Story_FightNode node = story.gameObject.GetComponentInChildren<UI_Story_FightNode>();
        Assert.True(node.isActiveAndEnabled);
        EngineLoop.RunFrame();
        EngineLoop.Click(node.transform.Find("Buttons/button__challenge").gameObject);
        var fight = server.Receive(MsgCode.CS_STORY_FIGHT).ReadProtobuf<CS_DuplicateFight>();
        Assert.Equal(1, fight.sectionId);
        Assert.Equal(1, fight.nodeId);

        // A three-star node sweeps: the sweep panel sends one run, and shows the run's reward.
        EngineLoop.Click(node.transform.Find("Buttons/button__sweep_one").gameObject);
        var sweep = server.Receive(MsgCode.CS_STORY_SWEEP).ReadProtobuf<CS_BatchNode>();
        Assert.Equal(1, sweep.count);
        Assert.Equal(1, sweep.nodeId);
        var swept = new SC_BatchNode { nodeId = 1, count = 4 };
        swept.info.Add(new BatchNode { coin = 20, roleExp = 6 });
        server.Send(MsgCode.SC_STORY_SWEEP, swept);
        UI_Story_SweepReward reward = null;
        Assert.True(EngineLoop.RunUntil(() => (reward = story.gameObject.GetComponentInChildren<UI_Story_SweepReward>()) != null && reward.isActiveAndEnabled, 5));
        Assert.Equal("20", TestGame.Find<Text>(reward, "text__coin_num").text);

        // Back on the map, the chapter's chest, its stars reached, is claimed; the reply opens it.
        UI_Story_Sweep sweepPanel = story.gameObject.GetComponentInChildren<UI_Story_Sweep>();
        Button close = TestGame.Find<Button>(sweepPanel, "button__close");
        Assert.True(EngineLoop.RunUntil(() => close.enabled, 5));
        EngineLoop.Click(close.gameObject);
        EngineLoop.Click(node.transform.Find("Buttons/button__close").gameObject);
        Transform box = story.transform.Find("Story_Stars/Grid_Star_Box/Box");
        EngineLoop.Click(box.Find("button__starbox_closed").gameObject);
        Assert.Equal(4, server.Receive(MsgCode.CS_STORY_BOX_AWARD).ReadProtobuf<CS_DuplicateBoxAward>().boxId);
        var chest = new SC_DuplicateBoxAward { boxId = 4 };
        chest.dropItem.Add(new ItemInfo { itemDataId = 10001, itemId = 31, itemNum = 2 });
        chest.item.Add(new ItemInfo { itemDataId = 10001, itemId = 31, itemNum = 2 });
        server.Send(MsgCode.SC_STORY_BOX_AWARD, chest);
        UI_GetItems got = null;
        Assert.True(EngineLoop.RunUntil(() => (got = UnityEngine.Object.FindObjectOfType<UI_GetItems>()) != null && got.isActiveAndEnabled, 5));
        Assert.Equal("2", TestGame.Find<Text>(got.gameObject.GetComponentInChildren<UI_GetItems_ItemController>(), "text__item_num").text);
        Assert.True(box.Find("button__starbox_open").gameObject.activeSelf);

        // The claimed chest, tapped again, shows its rewards as received; a reward's icon opens
        // the item's tip.
        EngineLoop.Click(box.Find("button__starbox_open").gameObject);
        UI_Story_Chest shown = story.gameObject.GetComponentInChildren<UI_Story_Chest>();
        Assert.True(shown.isActiveAndEnabled);
        Assert.True(shown.transform.Find("Reward/image__received").gameObject.activeSelf);
        TestGame.Tap(shown, "Reward/Grid_Items/Item1/IconMask/image__item_icon");
        Assert.Equal("Upgrade item", TestGame.Find<Text>(TestGame.Opened<UI_Tips_NoOrigin>(), "ItemInfo/text__item_name").text);
    }

    [Fact]
    public void FightEnterTakesTheTownToTheBattleAndALostFieldFightBackToTheResurrection()
    {
        SC_Login login = Login();
        login.selfInfo.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 80 });
        using TestServer server = TestGame.EnterTown(login);
        // The map's boss (FightMap 2, grid 2) shows its bar before the fight: the name of the
        // monster that the server put there.
        UI_Battlefield hud = Battle(server, 2, () =>
        {
            UI_BattleField_boss boss = null;
            Assert.True(EngineLoop.RunUntil(() => (boss = UnityEngine.Object.FindObjectOfType<UI_BattleField_boss>()) != null && boss.isActiveAndEnabled, 10, false));
            Assert.Equal("Beast King", TestGame.Find<Text>(boss, "Scroll/BossInfo/text__boss_name").text);
            Assert.Equal("Type: Warrior", TestGame.Find<Text>(boss, "Scroll/BossInfo/text__boss_type").text);
        });
        // The speed button switches the battle speed and stores it on the server.
        EngineLoop.Click(hud.transform.Find("BattleSetting/button__speed").gameObject);
        Msg.StringKV speed = Assert.Single(server.Receive(MsgCode.CS_KV_SET).ReadProtobuf<Msg.CS_KV_Set>().value);
        Assert.Equal(("SpeedState", Session.SpeedState.ToString()), (speed.key, speed.value));

        // The server's result (the other side won a fight of source 1) opens the lose settlement;
        // its tap goes home, where the player lies dead and the resurrection opens.
        server.Send(MsgCode.S_FIGHT_BALANCE, new S_Fight_Balance { roleId = 8, fightSource = 1 });
        UI_Battlefield_Settle_Lose lose = null;
        Assert.True(EngineLoop.RunUntil(() => (lose = UnityEngine.Object.FindObjectOfType<UI_Battlefield_Settle_Lose>()) != null && lose.isActiveAndEnabled, 10, false));
        EngineLoop.Click(lose.transform.Find("Mask").gameObject);
        server.Receive(MsgCode.CS_SCENE_LOADED);
        server.Send(MsgCode.SC_SCENE_LOADED, null);
        UI_Resurrection death = null;
        Assert.True(EngineLoop.RunUntil(() => (death = UnityEngine.Object.FindObjectOfType<UI_Resurrection>()) != null && death.isActiveAndEnabled, 5));
        Assert.True(Logic_Main.Ui_main.isActiveAndEnabled);
        Assert.NotNull(GameObject.Find("Scenes"));
        Assert.True(Battlefield.Instance == null);
        Assert.False(SingletonGeneric<FightContextVO>.Instance.IsFighting);

        // 80 diamonds pay the 50 of a revive now: the screen closes, the request goes out, and
        // the reply's diamonds left show on UI_Main.
        Assert.Equal("50", TestGame.Find<Text>(death, "Resurrection/text__coin_num").text);
        EngineLoop.Click(death.transform.Find("Resurrection/button__rightnow").gameObject);
        Assert.False(death.gameObject.activeSelf);
        var revive = server.Receive(MsgCode.CS_ROLE_DIAMOND_RESURGENCE).ReadProtobuf<CS_RoleResurgence>();
        Assert.Equal((int)RoleResurgenceType.RoleResurgence_Now, revive.type);
        var revived = new SC_RoleResurgence { type = revive.type };
        revived.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 30 });
        server.Send(MsgCode.SC_ROLE_DIAMOND_RESURGENCE, revived);
        Text diamonds = TestGame.Find<Text>(Logic_Main.Ui_main, "RoleInfo/RoleInfoFrame/Diamond/text__diamond_num");
        Assert.True(EngineLoop.RunUntil(() => diamonds.text == "30", 5));
    }

    // The hit and win settlement and the level up: after a skill's hit, the won fight's
    // result raises the player to level 4, so the settlement shows the upgrade screen with the
    // level's reward and the function it opens (camp, RoleExp row 3); a tap shows the rewards and
    // goes home, where the function's opening screen follows.
    [Fact]
    public void WonFightShowsTheLevelUpOnItsSettlementAndTheNewFunctionInTown()
    {
        using TestServer server = TestGame.EnterTown(Login());
        Battle(server);
        // The hero's first skill hits the monster for 150 (its hit effect on the bone Dummy5):
        // the monster's bar drops to 850 before the result is shown.
        var hit = new S_Fight_Info { foId = 1, targetFoId = 2, skillId = 110081 };
        var damage = new MessageInfo { sortId = 1, infoType = 1, type = 0, targetId = 2 };
        damage.value.AddRange(new[] { 150, 1 });
        hit.majorInfo.Add(damage);
        // A shield on it loses 40 of its 200: the floating number keeps a digit slot for each.
        var shield = new MessageInfo { sortId = 1, infoType = 1, type = 9, targetId = 2 };
        shield.value.AddRange(new[] { 40, 1, 200 });
        hit.majorInfo.Add(shield);
        server.Send(MsgCode.S_FIGHT_MESSAGE, hit);
        Slider bar = Battlefield.Instance.GetHero(2).slider_hp;
        Assert.True(EngineLoop.RunUntil(() => bar.value == 850, 10, false));
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<Tool_ShieldNumber>() is Tool_ShieldNumber number
            && number.gameObject.GetComponentsInChildren<Image>().Length == 5, 10, false));
        // Source 5 is one that the settlement lays out as PVE (exp, silver, drops).
        var won = new S_Fight_Balance { roleId = 7, fightSource = 5, roleLv = 4, curRoleExp = 120 };
        won.changeCurrency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Sliver, value = 300 });
        won.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Sliver, value = 300 });
        won.dropItem.Add(new ItemInfo { itemDataId = 10001, itemId = 31, itemNum = 2 });
        server.Send(MsgCode.S_FIGHT_BALANCE, won);
        UI_Upgrade upgrade = null;
        Assert.True(EngineLoop.RunUntil(() => (upgrade = UnityEngine.Object.FindObjectOfType<UI_Upgrade>()) != null && upgrade.isActiveAndEnabled, 10, false));
        UI_Battlefield_Settle_Win win = upgrade.GetComponentInParent<UI_Battlefield_Settle_Win>();
        Assert.Equal("300", TestGame.Find<Text>(upgrade, "Upgrade/UpgradeReward/Grid_Item/Item1/text__item_num").text);
        Assert.Equal("Opens at Lv.4", TestGame.Find<Text>(upgrade, "Upgrade/FunctionOpen/Grid_function/Function1/text__function_level").text);

        // Once the upgrade has slid in, the tap puts it away, fills the reward panel and leaves.
        EngineLoop.RunSeconds(0.5f);
        EngineLoop.Click(win.transform.Find("Mask").gameObject);
        Assert.False(upgrade.gameObject.activeSelf);
        Assert.Equal("120", TestGame.Find<Text>(win, "Reward/CoinReward/text__exp_num").text);
        Assert.Equal("300", TestGame.Find<Text>(win, "Reward/CoinReward/text__silver_num").text);
        Assert.Equal("2", TestGame.Find<Text>(win, "Reward/ItemReward/Items/Item1/text__item_num").text);
        server.Receive(MsgCode.CS_SCENE_LOADED);
        server.Send(MsgCode.SC_SCENE_LOADED, null);
        Assert.True(EngineLoop.RunUntil(() => Logic_Main.Ui_main.isActiveAndEnabled, 5));
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<UI_FunctionOpen>() != null, 5, false));
        // UI_Main's corner, redrawn by the result's currency, shows the new level.
        Assert.Equal("Lv.4", TestGame.Find<Text>(Logic_Main.Ui_main, "RoleInfo/text__role_level").text);
    }

    // Auto-play switched on by the server before any hero has taken a turn shows as on.
    [Fact]
    public void AutoPlayTurnedOnBeforeTheFirstTurnShowsOnTheBattleScreen()
    {
        SC_Login login = Login();
        login.selfInfo.fightAuto = false;
        using TestServer server = TestGame.EnterTown(login);
        UI_Battlefield hud = Battle(server);
        Text trustee = TestGame.Find<Text>(hud, "BattleSetting/text__trustee");
        Assert.Equal(ResMan.Instance.LoadCSV_Language("BattleUI1002"), trustee.text);
        string errors = "";
        System.Action<string, string, LogType> onLog = (text, trace, type) => { if (type == LogType.Exception) errors += text; };
        Application.logMessageReceived += onLog;
        server.Send(MsgCode.SC_FIGHT_TRUSTEE, new SC_Fight_Auto { state = true });
        EngineLoop.RunSeconds(0.5f, true);
        Application.logMessageReceived -= onLog;
        Assert.Equal("", errors);
        Assert.Equal(ResMan.Instance.LoadCSV_Language("BattleUI1001"), trustee.text);
    }

    /// <summary>
    /// S_FIGHT_ENTER of the player's hero against a monster (and on map 2 its boss): the town goes,
    /// the battle loads its screen and fighters, tells the server it is ready, plays its opening
    /// (intro: the test's look at it) and the first round.
    /// </summary>
    static UI_Battlefield Battle(TestServer server, int mapId = 1, System.Action intro = null)
    {
        BattleArt();
        var enter = new S_Fight_Enter { mode = FightMode.PVE, mapId = mapId, strikeRoleId = 0 };
        enter.redNameList.Add("Aki");
        enter.fightObjs.Add(new FightObject { foId = 1, roleId = 7, heroId = 11008, side = 0, index = 1, hp = 900, maxHp = 900 });
        enter.fightObjs.Add(new FightObject { foId = 2, heroId = 100001, monster = true, side = 1, index = 1, hp = 1000, maxHp = 1000 });
        if (mapId == 2) enter.fightObjs.Add(new FightObject { foId = 3, heroId = 100002, monster = true, side = 1, index = 2, hp = 2000, maxHp = 2000 });
        server.Send(MsgCode.S_FIGHT_ENTER, enter);
        server.Receive(MsgCode.CS_FIGHT_READY);
        Assert.Null(GameObject.Find("Scenes"));
        Assert.False(Logic_Main.Ui_main.isActiveAndEnabled);
        Assert.Equal(enter.fightObjs.Count, Battlefield.Instance.member.Count);
        UI_Battlefield hud = Battlefield.Instance.ui_battle;
        server.Send(MsgCode.S_FIGHT_READY, new S_Fight_Ready());
        intro?.Invoke();
        var round = new S_Fight_FreshRound { round = 1 };
        round.atkQueue.Add(1);
        round.atkQueue.Add(2);
        server.Send(MsgCode.S_FIGHT_FRESH_ROUND, round);
        Assert.True(EngineLoop.RunUntil(() => hud.isActiveAndEnabled, 20, false));
        return hud;
    }

    /// <summary>The login reply of a player with the role's hero in the first place of the team.</summary>
    static SC_Login Login()
    {
        SC_Login login = TestGame.PlayerLogin();
        var hero = new HeroInfo { heroId = 11008, quality = 1, lv = 3 };
        for (int i = 0; i < 4; i++) hero.skill.Add(new HeroSkillInfo { lv = 1 });
        login.selfInfo.hero.Add(hero);
        var team = new FormationInfo { formationType = 1 };
        team.formation.Add(new IntMap { key = 0, value = 11008 });
        login.selfInfo.formationInfo.Add(team);
        return login;
    }

    /// <summary>
    /// Stands for the battle's art as the engine loads it: the objects of the battle scene that
    /// Battlefield finds, the bones of the fighters' models that FightHero and Battlefield find,
    /// the title of the fight's opening effect and a boss's camera and title.
    /// </summary>
    static void BattleArt()
    {
        GameObject scene = LoaderManager.Instance.Load_MountScene("Battle");
        TestGame.Art(scene, "Model");
        TestGame.Art(scene, "CameraContainer");
        TestGame.Art(scene, "BattleMap/BattleGridEffect");
        for (int i = 1; i <= Battlefield.maxFightunit; i++)
        {
            foreach (string point in new[] { "SelfList/SelfGrid", "EnemyList/EnemyGrid", "SelfBeHitList/SelfBeHit", "EnemyBeHitList/EnemyBeHit" })
                TestGame.Art(scene, "BattleMap/BattleMapGrid/" + point + i);
        }
        foreach (string model in new[] { "Hero11008", "Monster100001", "Monster100002" })
        {
            GameObject figure = Session.GetHeroBundle(model).LoadAsset<GameObject>(model);
            TestGame.Art(figure, "model/Bip001/BuffBone01/Dummy6");
            TestGame.Art(figure, "model/Dummy5");
            TestGame.Art(figure, "model/Dummy0");
        }
        TestGame.Art(Session.effects.LoadAsset<GameObject>("UI_effect_017"), "zhandoukaishi/text__title", typeof(Text));
        // A boss's opening: its camera (played as an animation) and its bar's title effect.
        GameObject bossCamera = Session.effects.LoadAsset<GameObject>("BossCamera");
        bossCamera.AddComponent<Animation>();
        TestGame.Art(bossCamera, "Camera", typeof(Camera), typeof(AudioListener));
        TestGame.Art(Session.effects.LoadAsset<GameObject>("UI_effect_018"), "zhandoukaishi/text__title", typeof(Text));
    }
}
