/*
 * Checks the economy rules and several camera effects. Tests that need a server call StartGame
 * first, which launches the game and opens a TestServer. Reply then sends one message and runs the
 * engine loop until a predicate on ClientDateBase or the shop system shows the message was
 * handled. The effect tests never start a game: they reset EngineLoop, add components to objects
 * built by hand and step time. Dispose closes the server only when one was opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Msg;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the shop, recharge, VIP and welfare screens rest on (their jobs are played
/// through the screens in EconomyScreenTests), and the camera effects. These tests go through the
/// message handlers and the data the screens draw from.
/// </summary>
public class EconomyTests : IDisposable
{
    /// <summary>
    /// Set by StartGame. It stays null in the effect tests, which is why Dispose checks it.
    /// </summary>
    TestServer server;

    static ClientDateBase Data { get { return ClientDateBase.Instance(); } }

    /// <summary>
    /// Launches the game before opening the TestServer that Reply sends through.
    /// </summary>
    void StartGame()
    {
        TestGame.Launch();
        server = new TestServer();
    }

    public void Dispose() { if (server != null) server.Dispose(); }

    /// <summary>
    /// The predicate is the only sign that the game handled the message, so it must test state that
    /// this message changes, not state left by an earlier one.
    /// </summary>
    void Reply(short code, object message, Func<bool> handled)
    {
        server.Send(code, message);
        // RunUntil returns false when its limit of 5 runs out, so a message that never takes
        // effect fails here rather than at a later, less telling assert.
        Assert.True(EngineLoop.RunUntil(handled, 5));
    }

    [Fact]
    public void ShopListsDrawIntoTheRegisteredPanelAndBuysSettleOnePerConfirmation()
    {
        StartGame();
        System_Shop shops = ClientSystem.Instance.GetSystem<System_Shop>();
        shops.ResetSystem();
        var vipPanel = new ShopPanel();
        var lateComer = new ShopPanel();
        shops.RegisterShop(Client_Define.ShopID_Vip, vipPanel);
        // This is a second panel for the same shop id. The test expects it never to be drawn, so
        // UpdateShow reaches the first registration for the id.
        shops.RegisterShop(Client_Define.ShopID_Vip, lateComer);
        var list = new SC_ShopItems { shopId = Client_Define.ShopID_Vip };
        list.itemInfo.Add(new ShopItemInfo { shopItemId = 5, num = 3 });
        // The reply stores item 5 with 3 in stock. The wait ends when the VIP shop's data reports
        // IsInit.
        Reply(MsgCode.SC_SHOP_LIST, list, () => Data.TotalShopData.GetShopData(Client_Define.ShopID_Vip).IsInit);

        shops.UpdateShowShop(Client_Define.ShopID_Vip);
        Assert.Equal(new[] { 5 }, ((List<ShopItemCVO>)vipPanel.Shown[0]).Select(i => i.Id));
        Assert.Null(lateComer.Shown);

        // Two buys of the same item are settled in order, one per confirmation; a confirmation
        // that matches no buy changes nothing.
        Session.SendShoppingRequest(1, Client_Define.ShopID_Vip, 5, 40001);
        // Reading the first argument as the quantity, these are buys of 1 and then 2 of item 5.
        // Both carry 40001, the value each confirmation below is matched on.
        Session.SendShoppingRequest(2, Client_Define.ShopID_Vip, 5, 40001);
        ShopItemCVO item = Data.TotalShopData.GetShopData(Client_Define.ShopID_Vip).ShopItemList[0];
        Data.TotalShopData.UpdateShopDataAfterBought(Client_Define.ShopID_Vip, 40001);
        Assert.Equal(2, item.Num);
        // Trace: the first 40001 settles the buy of 1 (3 to 2) and this one settles the buy of 2
        // (2 to 0). The next 40001 finds no buy left and 30001 never had one, so Num stays 0.
        Data.TotalShopData.UpdateShopDataAfterBought(Client_Define.ShopID_Vip, 40001);
        Data.TotalShopData.UpdateShopDataAfterBought(Client_Define.ShopID_Vip, 40001);
        Data.TotalShopData.UpdateShopDataAfterBought(Client_Define.ShopID_Vip, 30001);
        Assert.Equal(0, item.Num);

        shops.RefeshAfterShopping(Client_Define.ShopID_Vip);
        Assert.Equal(1, vipPanel.Refreshed);
        shops.RemoveShop(Client_Define.ShopID_Vip, vipPanel);
        // Cleared so that any draw after RemoveShop would show. None comes, because the panel is
        // no longer registered.
        vipPanel.Shown = null;
        shops.UpdateShowShop(Client_Define.ShopID_Vip);
        Assert.Null(vipPanel.Shown);
    }

    // Only the server's confirmation makes a payment; it raises VIP and the recharge totals.
    [Fact]
    public void ServerConfirmedPaymentRaisesVipAndTheRechargeTotals()
    {
        StartGame();
        // monthDate is the seconds since 1970 of local midnight 30 days ahead. The days left are
        // checked against 29 to 30 rather than an exact count.
        var paid = new SC_ShopPayBuy { type = Client_Define.UIRecharge_Month_type, payNum = 100, vipLv = 1, monthDate = SecondsFrom1970(DateTime.Today.AddDays(30)) };
        Reply(MsgCode.SC_PAY_BUY_SHOP, paid, () => Data._VipData.VipLv == 1);

        // payNum 100 lands in VipExp and in both welfare pay totals.
        Assert.Equal(100, Data._VipData.VipExp);
        Assert.InRange(Data.RechargeData.GetLeftMonthDay(), 29, 30);
        Assert.False(Data.RechargeData.Lifelong);
        Assert.Equal((100, 100), (Data.ActivityData.WelfareRechargeData.DayPayNum, Data.ActivityData.WelfareRechargeData.WeekPayNum));
    }

    [Fact]
    public void StoreBillingNeverReportsAPurchaseAndCardClaimsMarkOnlyTheirCard()
    {
        StartGame();
        // The server's go-ahead for a queued diamond purchase hands it to the store (PluginMan).
        Data.TotalShopData.BuyDiamondQueue.Enqueue(3);
        // The go-ahead takes the queued entry off BuyDiamondQueue, and the wait watches for the
        // queue to empty.
        Reply(MsgCode.SC_PAY_CLIENT_BUY_SHOP, new SC_ClientShopPayBuy { item = "order-1" }, () => Data.TotalShopData.BuyDiamondQueue.Count == 0);
        EngineLoop.RunFrames(30);
        // Nothing is credited without SC_PAY_BUY_SHOP: there is no VIP exp, no daily pay, no month
        // card (-1 days left) and no lifelong card.
        Assert.Equal((0, 0, -1, false), (Data._VipData.VipExp, Data.ActivityData.WelfareRechargeData.DayPayNum, Data.RechargeData.GetLeftMonthDay(), Data.RechargeData.Lifelong));

        // Sent without its own wait. The following Reply waits for the lifelong claim, and only
        // then is the month flag checked to stay false.
        server.Send(MsgCode.SC_GetMonth_Lif_AWARD, new SC_ShopPayAward { itemId = Client_Define.UIRecharge_100_type });
        Reply(MsgCode.SC_GetMonth_Lif_AWARD, new SC_ShopPayAward { itemId = Client_Define.UIRecharge_Life_type }, () => Data.RechargeData.LifelongAward);
        Assert.False(Data.RechargeData.MonthAward);
    }

    [Fact]
    public void VipRepliesKeepTheCountersTheVipScreensDrawFrom()
    {
        StartGame();
        // VIP 0 allows one diamond draw, which costs 10 (VipLevel and VipDiamond tables).
        Reply(MsgCode.SC_VIP_DIAMOND_INFO, new SC_VipDiamondInfo { curNum = 0 }, () => Data._VipData.IsDiamondActivityInit);
        Assert.Equal(1, Data._VipData.GetRemainDiamondTimes());
        // The draw and diamond conditions both count. Before the draw, one draw remains but the
        // test has given no diamonds. After it, there are 20 diamonds but no draws left, so the
        // mark stays off in both cases.
        Assert.False(Data._VipData.JudgeDiamondCanPromote());
        var draw = new SC_VipDiamond { curNum = 1, diamondNum = 10, currency = new IntMap { key = (int)DataBaseSpace.CurrencyEnum.Diamond, value = 20 } };
        Reply(MsgCode.SC_VIP_DIAMOND, draw, () => Data.CurrencyData.Diamond == 20);
        Assert.Equal(0, Data._VipData.GetRemainDiamondTimes());
        Assert.False(Data._VipData.JudgeDiamondCanPromote());

        // The daily gift of level 0 is claimable at VIP 0; a claim offers the next level.
        Assert.True(Data._VipData.JudgeVipGiftCanPromote());
        // This reply has no message body, yet it still moves the day gift to level 1.
        Reply(MsgCode.SC_VIP_DAY_GIFT, null, () => Data._VipData.VipDayGiftLevel == 1);
        Assert.False(Data._VipData.JudgeVipGiftCanPromote());
    }

    [Fact]
    public void SystemStateSeedsTheWelfareRedDotsAndEachClaimClearsItsOwn()
    {
        StartGame();
        // signDay 0 with ifSign false leaves today's sign open. A pay of 60 reaches the daily
        // reward but no weekly one, and six login days are listed for the seven-day gift.
        var state = new SC_SystemState { signDay = 0, ifSign = false, vipGiftLevel = 0, dayPayNum = 60, weekPayNum = 60 };
        state.openServerLogin.AddRange(new[] { 1, 2, 3, 4, 5, 6 });
        Reply(MsgCode.SC_SYSTEM_STATE, state, () => Data.ActivityData.WelfareRechargeData.DayPayNum == 60);
        DataBaseSpace.ActivityData welfare = Data.ActivityData;
        // TotalRecharge has one daily reward, at 60; the VIP gift of level 1 needs VIP 1.
        Assert.Equal((true, true, false, true, false), (welfare.WelfareSignData.JudeCanPromote(), welfare.WelfareRechargeData.JudgeDayCanPromote(),
            welfare.WelfareRechargeData.JudgeWeekCanPromote(), welfare.WelfareSevenDayGiftData.JudeCanPromote(), welfare.WelfareVipGiftData.JudgeCanGetVipGift()));

        Reply(MsgCode.SC_ACTIVITY_SIGN, new SC_ActivitySign { day = 1 }, () => welfare.WelfareSignData.HasSigned);
        Reply(MsgCode.SC_ACTIVITY_TOTALRECHARGE, new SC_ActivityTotalRecharge { awardId = 1 }, () => welfare.WelfareRechargeData.ComparePayReward(1));
        Reply(MsgCode.SC_ACTIVITY_LOGIN_GET, new SC_ActivityLogin { day = 7 }, () => welfare.WelfareSevenDayGiftData.JudgeIsReward(7));
        Assert.Equal(1, welfare.WelfareSignData.TotalSignTimes);
        Assert.Equal((false, false, false), (welfare.WelfareSignData.JudeCanPromote(), welfare.WelfareRechargeData.JudgeDayCanPromote(), welfare.WelfareSevenDayGiftData.JudeCanPromote()));

        // A payment with vipLv 1 and no type is enough to make the level-1 VIP gift claimable.
        Reply(MsgCode.SC_PAY_BUY_SHOP, new SC_ShopPayBuy { vipLv = 1, payNum = 100 }, () => Data._VipData.VipLv == 1);
        Assert.True(welfare.WelfareVipGiftData.JudgeCanGetVipGift());
        // VipLevel has levels 0 and 1: once gift 1 is claimed, the next (2) is past the last.
        Reply(MsgCode.SC_VIP_GIFT, new SC_VipGift { nextVipLv = 2 }, () => welfare.WelfareVipGiftData.VipGiftLevel == 2);
        Assert.False(welfare.WelfareVipGiftData.JudgeCanGetVipGift());
    }

    // The swirl that covers a map jump moves the player at full twist, then ends.
    [Fact]
    public void SwirlTransitionActsAtFullTwistThenEnds()
    {
        // No game is launched here. Only the engine loop is reset, and the camera is made by hand.
        EngineLoop.Reset();
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        var steps = new List<string>();
        SwirlEffect.SetTransition(camera, () => steps.Add("middle"), () => steps.Add("end"));

        // Timing trace: nothing happens by 0.4 s, the middle callback comes within the next 0.2 s,
        // and the end comes within 0.6 s after that.
        EngineLoop.RunSeconds(0.4f);
        Assert.Empty(steps);
        Assert.True(EngineLoop.RunUntil(() => steps.Count == 1, 0.2f, false));
        Assert.True(EngineLoop.RunUntil(() => steps.Count == 2, 0.6f, false));
        // Another half second brings no further callback, and the component remains but is
        // disabled.
        EngineLoop.RunSeconds(0.5f);
        Assert.Equal(new[] { "middle", "end" }, steps);
        Assert.False(camera.GetComponent<SwirlEffect>().enabled);
    }

    [Fact]
    public void BlurRisesAndFallsBeforeItEndsAndARestartReusesIt()
    {
        EngineLoop.Reset();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        int blurred = 0, trailed = 0;
        BlurEffect.StartEffect(camera, 0.3f, () => blurred++);
        MotionBlurEffect.StartEffect(camera, 0.3f, () => trailed++);

        EngineLoop.RunSeconds(0.4f);
        // Both effects are given 0.3 s. At 0.4 s the motion blur has called back but the blur has
        // not; by 0.8 s the blur has too.
        Assert.Equal((0, 1), (blurred, trailed));
        EngineLoop.RunSeconds(0.4f);
        Assert.Equal((1, 1), (blurred, trailed));
        Assert.False(camera.GetComponent<BlurEffect>().enabled);

        // A second start on the same camera runs the full course again and reuses the one
        // BlurEffect component.
        BlurEffect.StartEffect(camera, 0.3f, () => blurred++);
        EngineLoop.RunSeconds(0.8f);
        Assert.Equal(2, blurred);
        Assert.Single(camera.GetComponents<BlurEffect>());
    }

    [Fact]
    public void FlowLicenceLabelGoesOnEveryCamera()
    {
        EngineLoop.Reset();
        var water = new GameObject("Water");
        water.AddComponent<MeshRenderer>();
        FlowController flow = water.AddComponent<FlowController>();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        EngineLoop.RunFrame();
        // The water's material is art, not the flow shader: the controller turns itself off.
        Assert.False(flow.enabled);

        // CheckLicense, sent by name, puts a component of type name FlowLicense on the camera.
        water.SendMessage("CheckLicense");
        Assert.Contains(camera.GetComponents<MonoBehaviour>(), c => c.GetType().Name == "FlowLicense");
    }

    [Fact]
    public void ModelIconFilmsIntoATextureOfItsSizeAndClearingReleasesIt()
    {
        EngineLoop.Reset();
        var icon = new GameObject("Camera_3DIcon", typeof(RectTransform));
        ((RectTransform)icon.transform).sizeDelta = new Vector2(200, 300);
        var hero = new GameObject("Hero");
        // The target texture is sized from the icon's sizeDelta, 200 by 300, and the hero is
        // parented under the node's heroModel.
        RTManager.AddRenderTexture(icon, hero, RenderTextureType.Team);
        RenderTextureNode node = icon.GetComponent<RenderTextureNode>();
        Assert.Same(node.rtCam.targetTexture, node.rawImage.texture);
        Assert.Equal((200, 300), (node.rtCam.targetTexture.width, node.rtCam.targetTexture.height));
        Assert.Same(node.heroModel.transform, hero.transform.parent);

        // Clearing turns the render camera off and drops the RawImage's texture.
        RTManager.ClearRenderTexture(icon);
        Assert.Equal((false, true), (node.rtCam.enabled, node.rawImage.texture == null));
        // Adding again with no hero reuses the existing node and turns its camera back on.
        RTManager.AddRenderTexture(icon, null, RenderTextureType.Team);
        Assert.Same(node, icon.GetComponent<RenderTextureNode>());
        Assert.True(node.rtCam.enabled);
    }

    [Fact]
    public void TextureAnimationShowsEachFrameThenCallsBackAndGoes()
    {
        EngineLoop.Reset();
        var flag = new GameObject("Flag");
        Renderer renderer = flag.AddComponent<MeshRenderer>();
        Texture[] frames = { new RenderTexture(1, 1, 0), new RenderTexture(1, 1, 0) };
        var shown = new List<Texture>();
        string done = null;
        // Each frame lasts 0.1 s, and the callback receives the last argument, "played".
        TextureAnimation.Play(flag, 0.1f, frames, false, false, (string arg) => done = arg, "played");

        // The main texture is sampled every frame until the callback runs. With duplicates and
        // nulls removed, the samples must be the two frames in order.
        Assert.True(EngineLoop.RunUntil(() => { shown.Add(renderer.material.mainTexture); return done != null; }, 1, false));
        Assert.Equal(frames, shown.Distinct().Where(t => t != null));
        Assert.Equal("played", done);
        // One more frame removes the TextureAnimation component, while the GameObject stays.
        EngineLoop.RunFrame();
        Assert.Null(flag.GetComponent<TextureAnimation>());
        Assert.NotNull(flag);
    }

    static int SecondsFrom1970(DateTime time)
    {
        // Returns whole seconds from 1970-01-01, truncated; for example, 1970-01-02 gives 86400.
        return (int)(time - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    /// <summary>Stands for a shop screen's panel (UI_Vip_Shop) registered with System_Shop.</summary>
    sealed class ShopPanel : IShopComponent
    {
        /// <summary>
        /// Holds the arguments of the last UpdateShow; null means no draw since it was last
        /// cleared.
        /// </summary>
        public object[] Shown;
        public int Refreshed;
        public void UpdateShow(params object[] objects) { Shown = objects; }
        public void RefeshAfterShopping() { Refreshed++; }
    }
}
