using System;
using System.Linq;
using Msg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tasks, shops, recharge and VIP, the welfare hall, gem Thomas and buying strength, silver and
/// diamonds, played from the town's main screen through their own screens against the TestServer.
/// </summary>
public class EconomyScreenTests : IDisposable
{
    const string TaskButton = "FunctionButton/ButtonMask2/FunctionButton/Button__task/button__task";
    const string ShopButton = "ActivityEntrance/ActivityMask/Grid_activity/Activity2/button__shop";

    TestServer server;

    public void Dispose() { server?.Dispose(); }

    static UI_Main Main { get { return Logic_Main.Ui_main; } }

    /// <summary>The login reply of TestGame's player, on a server opened today.</summary>
    static SC_Login Login()
    {
        SC_Login login = TestGame.PlayerLogin();
        login.serverTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        login.selfInfo.openServerTime = login.serverTime;
        return login;
    }

    static string Text(Component screen, string path) { return TestGame.Find<Text>(screen, path).text; }

    static bool Shown(Component screen, string path) { return screen.transform.Find(path).gameObject.activeInHierarchy; }

    static string Lang(string id) { return ResMan.Instance.LoadCSV_Language(id); }

    void Until(Func<bool> condition) { Assert.True(EngineLoop.RunUntil(condition, 5)); }

    // The task screen shows the quests the server pushes, and its buttons claim them.
    [Fact]
    public void TaskScreenShowsThePushedQuestsAndItsButtonsClaimThem()
    {
        SC_Login login = Login();
        login.selfInfo.mainQuest.Add(new QuestInfo { questId = 1, value = 0, completeValue = 1 });
        server = TestGame.EnterTown(login);

        TestGame.Tap(Main, TaskButton);
        Assert.Equal(MsgCode.CS_LIVENESS_INFO, server.Receive().Code);
        var liveness = new SC_LivenessInfo { liveness = 20 };
        liveness.livenessList.Add(new IntMap { key = 1, value = 30 });
        server.Send(MsgCode.SC_LIVENESS_INFO, liveness);
        UI_Task_Main tasks = TestGame.Opened<UI_Task_Main>();
        const string row = "Task_Grouth/ScrollRect_Task_Grouth/Scroll00/";
        Assert.Equal("0/1", Text(tasks, row + "text__schedule"));
        Assert.False(Shown(tasks, row + "button__receive"));

        // The server's push completes the main quest: its row offers the reward, which is claimed.
        server.Send(MsgCode.S_QUEST_COMPLETE, new S_QuestComplete { questId = 1 });
        Until(() => Shown(tasks, row + "button__receive"));
        TestGame.Tap(tasks, row + "button__receive");
        Assert.Equal(1, server.Receive().ReadProtobuf<CS_QuestAward>().questId);
        var award = new SC_QuestAward { questId = 1, roleLv = 3 };
        award.newQuest.Add(new QuestInfo { questId = 2, value = 0, completeValue = 2 });
        server.Send(MsgCode.SC_QUEST_AWARD, award);
        Until(() => Text(tasks, row + "text__schedule") == "0/2");

        // The daily tab: the pushed liveness (20) opens the first chest (20), whose claim is sent.
        TestGame.Tap(tasks, "toggle_group/toggle__Daily_task");
        Assert.Equal("30/100", Text(tasks, "Task_Day/ScrollRect_Task_Day/Scroll00/text__score"));
        TestGame.Tap(tasks, "Task_Day/Liveness/Box1/button__scorebox_closed");
        Assert.Equal(1, server.Receive().ReadProtobuf<CS_QuestLivenessAward>().awardId);
        server.Send(MsgCode.SC_QUEST_LIVENESS_AWARD, new SC_QuestLivenessAward { awardId = 1 });
        Until(() => Shown(tasks, "Task_Day/Liveness/Box1/button__scorebox_open"));
        Assert.False(Shown(tasks, "Task_Day/Liveness/Box2/button__scorebox_open"));

        // The second chest (40) is still locked: its tap previews its reward, with no claim.
        TestGame.Tap(tasks, "Task_Day/Liveness/Box2/button__scorebox_closed");
        UI_Task_ActiveChest chest = TestGame.Opened<UI_Task_ActiveChest>();
        Assert.Equal("200", Text(chest, "Reward/Grid_Items/Item1/text__item_num"));
        Assert.False(TestGame.Find<Button>(chest, "Reward/button__receive").enabled);
    }

    // The army shop shows the stock the server lists; a buy through its dialog lowers it.
    [Fact]
    public void ArmyShopShowsTheListedStockAndABuyLowersIt()
    {
        SC_Login login = Login();
        login.info.legionId = 3;
        login.selfInfo.currency.Add(new IntMap { key = 18, value = 500 });
        server = TestGame.EnterTown(login);

        TestGame.Tap(Main, ShopButton);
        UI_Shop shop = UnityEngine.Object.FindObjectOfType<UI_Shop>();
        // The menu holds the chapter shop (its first chapter chosen) and, last, the army shop.
        EngineLoop.Click(shop.transform.Find("Menu/Viewport/Content").GetComponentsInChildren<HMTreeNode>().Last().gameObject);
        Assert.Equal(Client_Define.ShopID_Army, server.Receive().ReadProtobuf<CS_ShopItems>().shopId);
        var list = new SC_ShopItems { shopId = Client_Define.ShopID_Army, time = DataBaseSpace.ClientTimeData.GetServerTime() + 3600 };
        list.itemInfo.Add(new ShopItemInfo { shopItemId = 4, num = 3 });
        list.itemInfo.Add(new ShopItemInfo { shopItemId = 3, num = 5 });
        server.Send(MsgCode.SC_SHOP_LIST, list);
        Func<string[]> stock = () => shop.transform.Find("Items/Viewport/Content").GetComponentsInChildren<ItemIcon>().Select(i => Text(i, "text__item_num")).ToArray();
        // Ordered by unlock condition: shop item 3 (30001), then 4 (40001).
        Until(() => stock().SequenceEqual(new[] { "5", "3" }));

        HMScrollUIGroup second = shop.transform.Find("Items/Viewport/Content").GetComponentsInChildren<HMScrollUIGroup>()[1];
        TestGame.Tap(second, "button__buy");
        TestGame.Tap(shop, "Exchange/ButtonGroup/button__confirm");
        // (The tab's refresh countdown, still at 0 before the list came, asked for it once more.)
        CS_ShopBuy buy = server.Receive(MsgCode.CS_SHOP_BUY).ReadProtobuf<CS_ShopBuy>();
        Assert.Equal((4, 4, 1), (buy.shopId, buy.shopItemId, buy.num));
        var bought = new SC_ShopBuy { shopId = Client_Define.ShopID_Army };
        bought.item.Add(new ItemInfo { itemDataId = 40001, itemId = 9, itemNum = 1 });
        bought.item.Add(new ItemInfo { itemDataId = 30001, itemId = 10, itemNum = 3 });
        bought.currency.Add(new IntMap { key = 18, value = 450 });
        server.Send(MsgCode.SC_SHOP_BUY, bought);
        Until(() => stock().SequenceEqual(new[] { "5", "2" }));
        Assert.Equal("450", Text(shop, "Currency/text__coin_num"));
        // The popup shows each item the reply brought with its own gain.
        Assert.Equal(new[] { "1", "3" }, TestGame.Opened<UI_GetItems>().GetComponentsInChildren<UI_GetItems_ItemController>().Select(c => Text(c, "text__item_num")));

        // The props shop, before the army shop, sells through the quick purchase: one or ten of
        // its first item (20001 at 20 diamonds), ten at a tenth off.
        HMTreeNode[] menu = shop.transform.Find("Menu/Viewport/Content").GetComponentsInChildren<HMTreeNode>();
        Assert.Equal("Item shop", menu[menu.Length - 2].GetComponentsInChildren<Text>(true)[0].text);
        EngineLoop.Click(menu[menu.Length - 2].gameObject);
        TestGame.Tap(shop.transform.Find("Items/Viewport/Content").GetComponentsInChildren<HMScrollUIGroup>()[0], "button__buy");
        UI_Quick_Purchase quick = TestGame.Opened<UI_Quick_Purchase>();
        Assert.Equal(("20", "180"), (Text(quick, "One/OneCost/text__coin_num"), Text(quick, "Ten/OneCost/text__coin_num")));
    }

    // The recharge screen lists its offers, and buying one pays nothing: no store answers,
    // so nothing is sent or granted; the VIP screen shows the login's level and its privileges.
    [Fact]
    public void RechargeOffersGrantNothingAndTheVipScreenShowsLevelAndPrivileges()
    {
        SC_Login login = Login();
        login.selfInfo.payNum = 30;
        server = TestGame.EnterTown(login);

        TestGame.Tap(Main, "RoleInfo/RoleInfoFrame/Diamond/button__diamond_plus");
        UI_Recharge recharge = TestGame.Opened<UI_Recharge>();
        Assert.Equal(0.3f, TestGame.Find<Slider>(recharge, "RechargeInfo/slider__recharge").value, 3);
        Assert.Equal("300 diamonds a day; 100 diamonds at once on first purchase", Text(recharge, "Welfare/Month/text__welfare_des"));
        Assert.Equal("980 diamonds a day for life; 50 diamonds at once on first purchase", Text(recharge, "Welfare/Life/text__welfare_des"));
        // The third diamond pack (Recharge row 5) brings 100 VIP exp.
        Assert.Equal("+100 VIP exp", Text(recharge, "Recharge/Item2/Exp/text__recharge_exp"));
        TestGame.Tap(recharge, "Recharge/Item2");
        Assert.Equal(Lang("Main1011"), TestGame.Tip());
        TestGame.Tap(recharge, "button__close");

        TestGame.Tap(Main, "ActivityEntrance/ActivityMask/Grid_activity/Activity3/button__vip");
        // The first request since the offer was tapped: the VIP screen asks for its shop.
        Assert.Equal(Client_Define.ShopID_Vip, server.Receive().ReadProtobuf<CS_ShopItems>().shopId);
        UI_Vip vip = TestGame.Opened<UI_Vip>();
        Assert.Equal(0.3f, TestGame.Find<Slider>(vip, "Recharge_jump/slider__recharge").value, 3);
        Assert.Equal("Recharge 100 more to become VIP 1", Text(vip, "Recharge_jump/text__rechargetips"));
        TestGame.Tap(vip, "Activity_Vip/toggle_group/toggle__privilege");
        const string rights = "VipRights/ScrollRect_Right/Grid_right/text__right";
        Assert.Equal("Buy strength 1 times a day", Text(vip, rights + 8));
        // Row 19 stands for no privilege: it stays hidden.
        Assert.False(Shown(vip, rights + 19));
        // VIP 0 has no one-off gifts; VIP 1 (the arrow's next page) has four.
        Assert.False(Shown(vip, rights + 0));
        TestGame.Tap(vip, "VipRights/button__right");
        Assert.True(Shown(vip, rights + 0));
        Assert.Equal("Buy strength 2 times a day", Text(vip, rights + 8));
    }

    // The welfare hall's tabs each show their activity; a sign-in is sent and its reply marks it.
    [Fact]
    public void WelfareHallTabsShowTheirActivitiesAndASignInIsMarked()
    {
        server = TestGame.EnterTown(Login());
        TestGame.Tap(Main, "ActivityEntrance/ActivityMask/Grid_activity/Activity5/button__welfarehall");
        Assert.Equal(MsgCode.CS_ACTIVITY_CARNIVAL_LIST, server.Receive().Code);
        var carnival = new SC_ActivitySevenInfo();
        carnival.conditionCurValue.Add(new IntMap { key = 1, value = 1 });
        server.Send(MsgCode.SC_ACTIVITY_CARNIVAL_LIST, carnival);
        UI_WelfareHall hall = TestGame.Opened<UI_WelfareHall>();
        Until(() => Shown(hall, "ScrollRect_activity/Grid_activity/Toggle_TotalRecharge"));

        // The carnival tab comes first: day 1's reward (progress 1 of 1) can be claimed.
        const string reward = "Activity_Carnival/Scroll View/Viewport/Content/DayReward(Clone)/Grid_reward/Reward1/";
        Assert.True(Shown(hall, reward + "button__receive"));
        Assert.True(TestGame.Find<Button>(hall, reward + "button__receive").enabled);
        // The row's one reward fills the first of its two slots; the other is hidden.
        Assert.True(Shown(hall, reward + "Grid_reward_item/Item1"));
        Assert.False(Shown(hall, reward + "Grid_reward_item/Item2"));
        Assert.False(Shown(hall, "Activity_Login"));

        // The seven-day gift opens on day 1, the server's first day, ready to claim.
        TestGame.Tap(hall, "ScrollRect_activity/Grid_activity/Toggle_Login");
        Assert.False(Shown(hall, "Activity_Carnival"));
        Assert.True(TestGame.Find<Button>(hall, "Activity_Login/Reward/button__receive").enabled);
        Assert.False(Shown(hall, "Activity_Login/Reward/Grid_reward_item/Item2"));
        Assert.Equal("1", Text(hall, "Activity_Login/slider_date/Date/text__date_num"));

        // The VIP gift of VIP 1 needs a recharge first; the day's total recharge needs 60.
        TestGame.Tap(hall, "ScrollRect_activity/Grid_activity/Toggle_VipGift");
        Assert.True(Shown(hall, "Activity_FirstRecharge/VipGift/button__recharge"));
        Assert.False(Shown(hall, "Activity_FirstRecharge/VipGift/button__receive"));
        TestGame.Tap(hall, "ScrollRect_activity/Grid_activity/Toggle_TotalRecharge");
        Assert.False(Shown(hall, "Activity_FirstRecharge"));
        const string total = "Activity_TotalRecharge/ScrollRect_reward/Grid_reward/Widget_UI_Activity_TotalRecharge_Reward/";
        Assert.True(Shown(hall, total + "button__recharge"));
        Assert.False(Shown(hall, total + "button__receive"));

        // The sign-in tab: today's (the first) can be signed; the reply marks it signed.
        TestGame.Tap(hall, "ScrollRect_activity/Grid_activity/Toggle_Sign");
        const string day = "Activity_Signin/ScrollRect_reward/Grid_reward/Widget_UI_WelfareHall_SigninItem/CommonBg";
        Assert.False(Shown(hall, day + "/image__signedlabel"));
        TestGame.Tap(hall, day);
        Assert.Equal(1, server.Receive().ReadProtobuf<CS_ActivitySign>().day);
        server.Send(MsgCode.SC_ACTIVITY_SIGN, new SC_ActivitySign { day = 1 });
        Until(() => Shown(hall, day + "/image__signedlabel"));
        Assert.False(TestGame.Find<Button>(hall, day).enabled);
        // Day 1's one item, doubled from VIP 0 on, pops up; day 2 comes next: its 1000 silver, not
        // doubled, to be signed another day.
        Assert.Equal("2", Text(TestGame.Opened<UI_GetItems>(), "Panel/ScrollRect/Items/Widget_UI_GetItems_Item/text__item_num"));
        Transform next = hall.transform.Find("Activity_Signin/ScrollRect_reward/Grid_reward").GetChild(1).Find("CommonBg");
        Assert.Equal(("1000", false, false), (Text(next, "text__item_num"), Shown(next, "Image_doublelabel"), next.GetComponent<Button>().enabled));
    }

    // A daily task leads to gem Thomas, which opens on its fetched state; a draw spins the
    // paid reel to the server's drop and opens the next reel.
    [Fact]
    public void GemThomasOpensOnItsFetchedStateAndADrawShowsTheDrop()
    {
        SC_Login login = Login();
        login.selfInfo.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 100 });
        server = TestGame.EnterTown(login);
        TestGame.Tap(Main, TaskButton);
        Assert.Equal(MsgCode.CS_LIVENESS_INFO, server.Receive().Code);
        server.Send(MsgCode.SC_LIVENESS_INFO, new SC_LivenessInfo());
        UI_Task_Main tasks = TestGame.Opened<UI_Task_Main>();
        TestGame.Tap(tasks, "toggle_group/toggle__Daily_task");
        TestGame.Tap(tasks, "Task_Day/ScrollRect_Task_Day/Scroll00/button__go");

        Assert.Equal(MsgCode.CS_GEM_THOMAS_INFO, server.Receive().Code);
        server.Send(MsgCode.SC_GEM_THOMAS_INFO, new SC_GemThomasInfo { thomasNum = 1 });
        UI_GemThomas gem = TestGame.Opened<UI_GemThomas>();
        Assert.False(tasks.isActiveAndEnabled);
        Assert.Equal("100", Text(gem, "Thomas/OwnCoin1/text__coin"));
        Assert.Equal((false, true), (Shown(gem, "Thomas/Bg/Scroll1/image__mask"), Shown(gem, "Thomas/Bg/Scroll2/image__mask")));

        TestGame.Tap(gem, "Thomas/GemGet1/button__getgem");
        Assert.Equal(1, server.Receive().ReadProtobuf<CS_GemThomas>().type);
        var draw = new SC_GemThomas { thomasNum = 2 };
        draw.dropItem.Add(new ItemInfo { itemDataId = 21100001, itemId = 8, itemNum = 1 });
        draw.item.Add(new ItemInfo { itemDataId = 21100001, itemId = 8, itemNum = 1 });
        draw.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 50 });
        server.Send(MsgCode.SC_GEM_THOMAS, draw);
        // The reel spins for some 300 frames, unpaced here.
        Assert.True(EngineLoop.RunUntil(() => UIManager.Instance.GetUi<UI_GetItems>() is UI_GetItems ui && ui.isActiveAndEnabled, 30, false));
        UI_GetItems got = TestGame.Opened<UI_GetItems>();
        Assert.Equal("1", Text(got, "Panel/ScrollRect/Items/Widget_UI_GetItems_Item/text__item_num"));
        Assert.Equal("50", Text(gem, "Thomas/OwnCoin1/text__coin"));
        Assert.Equal((true, false), (Shown(gem, "Thomas/Bg/Scroll1/image__mask"), Shown(gem, "Thomas/Bg/Scroll2/image__mask")));
    }

    // Strength, silver and diamonds are bought from their buttons while VIP 0's daily
    // allowance lasts; each reply shows what was got.
    [Fact]
    public void StrengthSilverAndDiamondsAreBoughtWhileTheAllowanceLasts()
    {
        SC_Login login = Login();
        login.selfInfo.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 100 });
        server = TestGame.EnterTown(login);

        // Strength: VIP 0 allows one purchase a day.
        TestGame.Tap(Main, "RoleInfo/button_energy_plus");
        TestGame.Tap(TestGame.Opened<UI_common_PurchaseTimes>(), "button__confirm");
        Assert.Equal(MsgCode.CS_ROLE_BUY_ENERGY, server.Receive().Code);
        var energy = new SC_RoleResurgence { type = 1 };
        energy.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Strength, value = 120 });
        server.Send(MsgCode.SC_ROLE_BUY_ENERGY, energy);
        Until(() => CoinShown("Strength"));
        TestGame.Tap(Main, "RoleInfo/button_energy_plus");
        Assert.Equal(Lang("Main1009"), TestGame.Tip());
        Assert.False(UIManager.Instance.GetUi<UI_common_PurchaseTimes>().isActiveAndEnabled);

        // Silver: the screen asks for the money tree (the first request since the refused buy);
        // VIP 0's free draw is sent and its silver shown, then the next draw costs diamonds.
        TestGame.Tap(Main, "RoleInfo/RoleInfoFrame/Silver/button__silver_plus");
        Assert.Equal(MsgCode.CS_VIP_MONEY_TREE_INFO, server.Receive().Code);
        server.Send(MsgCode.SC_VIP_MONEY_TREE_INFO, new SC_VipMoneyTree());
        UI_Vip_SliverGet silver = TestGame.Opened<UI_Vip_SliverGet>();
        Assert.False(Shown(silver, "SilverCost"));
        TestGame.Tap(silver, "button__silverget");
        Assert.Equal(MsgCode.CS_VIP_MONEY_TREE, server.Receive().Code);
        var tree = new SC_VipMoneyTree { freeNum = 1, coin = 1000, godGiveTime = 600 };
        tree.currency.Add(new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Sliver, value = 1000 });
        server.Send(MsgCode.SC_VIP_MONEY_TREE, tree);
        Until(() => CoinShown("Silver"));
        Until(() => Shown(silver, "SilverCost"));
        Assert.Equal("10", Text(silver, "SilverCost/text__cost_value"));
        TestGame.Tap(silver, "button__close");

        // Diamonds: the VIP screen's draw, one a day at VIP 0 for 10 diamonds.
        TestGame.Tap(Main, "ActivityEntrance/ActivityMask/Grid_activity/Activity3/button__vip");
        server.Receive(MsgCode.CS_SHOP_LIST);
        TestGame.Tap(TestGame.Opened<UI_Vip>(), "CoinGet/button__getdiamond");
        Assert.Equal(MsgCode.CS_VIP_DIAMOND_INFO, server.Receive().Code);
        server.Send(MsgCode.SC_VIP_DIAMOND_INFO, new SC_VipDiamondInfo());
        UI_Vip_DiamondGet draw = TestGame.Opened<UI_Vip_DiamondGet>();
        Assert.Equal("10", Text(draw, "text__cost_value"));
        TestGame.Tap(draw, "button__diamondget");
        Assert.Equal(MsgCode.CS_VIP_DIAMOND, server.Receive().Code);
        var won = new SC_VipDiamond { curNum = 1, diamondNum = 20 };
        won.currency = new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 110 };
        server.Send(MsgCode.SC_VIP_DIAMOND, won);
        // The highlight runs round the prizes for some seconds before it stops on the 20.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<UI_Vip_GetItems>() is UI_Vip_GetItems got && got.isActiveAndEnabled, 30, false));
        Assert.Equal(new[] { "20" }, draw.GetComponentsInChildren<UI_Vip_DiamondGet_ItemController>().Where(c => Shown(c, "image__selected")).Select(c => Text(c, "text__diamond_num")));
        // Closing the prize shows the draw again, at the cost of the day's second (VipDiamond row 2).
        TestGame.Tap(TestGame.Opened<UI_Vip_GetItems>(), "Panel");
        Until(() => Text(draw, "text__cost_value") == "20");
    }

    // The group's harmless mistake: the army shop's tab, for a player in no army, shows why and asks
    // the server for nothing.
    [Fact]
    public void ArmyShopTabOutsideAnArmyShowsWhyAndSendsNothing()
    {
        server = TestGame.EnterTown(Login());
        TestGame.Tap(Main, ShopButton);
        UI_Shop shop = UnityEngine.Object.FindObjectOfType<UI_Shop>();
        EngineLoop.Click(shop.transform.Find("Menu/Viewport/Content").GetComponentsInChildren<HMTreeNode>().Last().gameObject);
        Assert.Equal(Lang("Shop1005"), TestGame.Tip());
        // The chapter shop stays chosen: its one item is still listed.
        Assert.Single(shop.transform.Find("Items/Viewport/Content").GetComponentsInChildren<ItemIcon>());
        TestGame.Tap(Main, TaskButton);
        Assert.Equal(MsgCode.CS_LIVENESS_INFO, server.Receive().Code);
    }

    /// <summary>Whether a got-coin popup (one of several copies) shows the currency.</summary>
    static bool CoinShown(string currency)
    {
        return UnityEngine.Object.FindObjectsOfType<UI_GetCoin>().Any(c => c.isActiveAndEnabled && Text(c, "Bg/text__coin_word") == currency);
    }
}
