/*
 * Tests the client data behind the social features. Messages from the loopback server reach their
 * handlers, which update tables in ClientDateBase, DataManager's MailSTable and TalkingData; the
 * tests read those tables after waiting with EngineLoop.RunUntil. The constructor installs a self
 * player with id SelfId, so handlers that compare role ids with the player's have one. Several
 * tests send a few messages and wait only for the last one's effect, which relies on packets being
 * handled in the order they were sent. RankInfo, Team and Mail build message bodies, and
 * SocialScreenTests uses Team too.
 */
using System.Linq;
using DataBaseSpace;
using Msg;
using UnityEngine;
using Xunit;

/// <summary>
/// Rankings, legion, friends, player team, mail and chat: the server messages each starts from,
/// through their handlers to the client data and the requests that follow: the rules the jobs rest
/// on. The jobs themselves play through their screens (SocialScreenTests).
/// </summary>
public class SocialTests : LaunchedTests
{
    /// <summary>
    /// The player's own id; the team tests put it into team messages so the handlers see the player
    /// as a member.
    /// </summary>
    const int SelfId = 9001;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with this self player in
    /// SceneSTable.
    /// </summary>
    public SocialTests()
    {
        var self = new PlayerVO();
        self.SetPlayerInfo(new PlayerInfo { playerId = SelfId, playerName = "tester", heroId = 10001, vipLv = 2 });
        SceneSTable.Instance.SelfVO = self;
    }

    /// <summary>
    /// Fetches a table object held by the DataManager singleton, here the MailSTable.
    /// </summary>
    static T Data<T>() { return SingletonGeneric<DataManager>.Instance.getObject<T>(); }

    // ---- 15 rankings ----

    [Fact]
    public void RankListIsAskedForAgainOnlyAnHourAfterItsReply()
    {
        // Requests are allowed before any reply has come.
        TotalRankData ranks = ClientDateBase.Instance()._totalRankData;
        Assert.True(ranks.CanRequestRankDataFromSever(Client_Define.Rank__PlayerLv));

        // After the player-level reply, that rank refuses another request at once, while other
        // ranks stay allowed.
        server.Send(MsgCode.SC_RANK_INFO, RankInfo(Client_Define.Rank__PlayerLv, 3, "Ann", "Bob"));
        Assert.True(EngineLoop.RunUntil(() => ranks.GetRankDate(Client_Define.Rank__PlayerLv) != null, 5));
        Assert.False(ranks.CanRequestRankDataFromSever(Client_Define.Rank__PlayerLv));
        Assert.True(ranks.CanRequestRankDataFromSever(Client_Define.Rank__HeroNums));
    }

    [Fact]
    public void ArenaRankAllowsOneRefreshAfterAFightAndANewReplyReplacesTheList()
    {
        TotalRankData ranks = ClientDateBase.Instance()._totalRankData;
        server.Send(MsgCode.SC_RANK_INFO, RankInfo(Client_Define.Rank__ArenaID, 5, "Ann", "Bob", "Cid"));
        Assert.True(EngineLoop.RunUntil(() => ranks.GetRankDate(Client_Define.Rank__ArenaID) != null, 5));
        Assert.False(ranks.CanRequestRankDataFromSever(Client_Define.Rank__ArenaID));

        // RefreshRankInfoRequestTime__AfterFight allows exactly one more request: the first check
        // returns true and the very next returns false, so a successful check also uses up the
        // allowance.
        ranks.GetRankDate(Client_Define.Rank__ArenaID).RefreshRankInfoRequestTime__AfterFight();
        Assert.True(ranks.CanRequestRankDataFromSever(Client_Define.Rank__ArenaID));
        Assert.False(ranks.CanRequestRankDataFromSever(Client_Define.Rank__ArenaID));

        server.Send(MsgCode.SC_RANK_INFO, RankInfo(Client_Define.Rank__ArenaID, 1, "Dan"));
        // The wait is on Rank == 1 because the new reply replaces both the own rank and the list.
        Assert.True(EngineLoop.RunUntil(() => ranks.GetRankDate(Client_Define.Rank__ArenaID).Rank == 1, 5));
        Assert.Equal(new[] { "Dan" }, ranks.GetRankDate(Client_Define.Rank__ArenaID).GetRankList().Select(r => r.Name));
    }

    /// <summary>
    /// Names are ranked from 1 in order, with values from 100 down. For example, ("Ann", "Bob")
    /// gives Ann rank 1 and value 100, and Bob rank 2 and value 99; the player's own entry uses
    /// ownRank and value 40.
    /// </summary>
    static SC_RankInfo RankInfo(int rankId, int ownRank, params string[] names)
    {
        var info = new SC_RankInfo { rankId = rankId, ranking = ownRank, value = 40 };
        for (int i = 0; i < names.Length; i++)
            info.info.Add(new RankInfo { identityName = names[i], ranking = i + 1, value = 100 - i });
        return info;
    }

    // ---- 16 legion ----

    [Fact]
    public void KickNoticeLeavesTheLegion()
    {
        ArmyData army = ClientDateBase.Instance().ArmyData;
        // Legion info sets IsInArmy and copies leginId into the self player's legionId.
        server.Send(MsgCode.SC_LEGION_INFO, new SC_LegionInfo { leginId = 12, name = "Wolves", roleName = "tester", memberNum = 1, lv = 2 });
        Assert.True(EngineLoop.RunUntil(() => army.IsInArmy, 5));
        Assert.Equal(12, SceneSTable.Instance.SelfVO.legionId);

        // The kick notice has no body; handling it clears membership and sets the army name to
        // empty.
        server.Send(MsgCode.S_LEGION_KICK_NOTICE, null);
        Assert.True(EngineLoop.RunUntil(() => !army.IsInArmy, 5));
        Assert.Equal(string.Empty, army.ArmyName);
    }

    [Fact]
    public void AcceptedApplicantBecomesAMemberAndKickedMemberLeavesTheCount()
    {
        ArmyData army = ClientDateBase.Instance().ArmyData;
        var applicants = new SC_LegionApplyList();
        applicants.info.Add(new LegionMemberInfo { roleId = 21, name = "Ann", position = 5 });
        applicants.info.Add(new LegionMemberInfo { roleId = 22, name = "Bob", position = 5 });
        // Two applicants arrive, then 21 is allowed with a join event and 22 is refused. The wait
        // lasts until both are handled: 21 is a member and the applicant table is empty.
        server.Send(MsgCode.SC_LEGION_APPLY_INFO, applicants);
        var joined = new LegionEventInfo { eventId = 7, type = Client_Define.UIArmy__armymemberEvent };
        server.Send(MsgCode.SC_LEGION_APPLY_ALLOW, new SC_LegionResult { roleId = 21, @event = joined });
        server.Send(MsgCode.SC_LEGION_APPLY_REFUSE, new SC_LegionResult { roleId = 22 });
        Assert.True(EngineLoop.RunUntil(() => army.MemberDictionnary.ContainsKey(21) && army.WantJoinArmy__MemeberDictionnary.Count == 0, 5));

        // Though 21 applied with position 5, as a member it holds the Normal position.
        Assert.Equal((int)LegionPosition.Normal, army.MemberDictionnary[21].Position);
        Assert.Equal(1, army.ArmyMember);
        Assert.True(army.ArmyEventDateDictionary.ContainsKey(7));

        // Kicking 21 removes it, brings the member count back to 0 and sets ArmyRich from the
        // reply's treasure, 80.
        server.Send(MsgCode.SC_LEGION_KICK_MEMBER, new SC_LegionKickMember { roleId = 21, treasure = 80 });
        Assert.True(EngineLoop.RunUntil(() => army.MemberDictionnary.Count == 0, 5));
        Assert.Equal(0, army.ArmyMember);
        Assert.Equal(80, army.ArmyRich);
    }

    [Fact]
    public void DonationCountsByTypeAndPaysExploitAsCurrency18()
    {
        ArmyData army = ClientDateBase.Instance().ArmyData;
        // Type 1 feeds DonateTimes__Diamond and type 2 DonateTimes__Sliver, each set to the
        // reply's useCount.
        server.Send(MsgCode.SC_LEGION_DONATE, new SC_LegionDonate { type = 1, useCount = 2, exploit = 30, lv = 3 });
        server.Send(MsgCode.SC_LEGION_DONATE, new SC_LegionDonate { type = 2, useCount = 4, exploit = 35, lv = 3 });
        Assert.True(EngineLoop.RunUntil(() => army.DonateTimes__Sliver == 4, 5));

        Assert.Equal(2, army.DonateTimes__Diamond);
        Assert.Equal(3, army.ArmyLevel);
        // ArmyHonor ends at 35, the last reply's exploit, not the 65 sum of both replies.
        Assert.Equal(35, ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue((int)CurrencyEnum.ArmyHonor));
    }

    [Fact]
    public void HelpListsTakeEveryHelpRowWhoseItemIsOfTheirType()
    {
        ArmyData army = ClientDateBase.Instance().ArmyData;
        // InitArmyHelpInfo fills the lists per item type from the help table, so it runs before
        // they are read.
        army.InitArmyHelpInfo();

        // ArmyHelp.csv: row 1 asks for item 10001 (type 1, general), row 2 for 40001 (type 4, rune).
        Assert.Contains(10001, army.General__List.Select(h => h.Iteminfo.Id));
        Assert.Contains(40001, army.Rune__List.Select(h => h.Iteminfo.Id));
        Assert.DoesNotContain(40001, army.General__List.Select(h => h.Iteminfo.Id));
    }

    // ---- 17 friends ----

    [Fact]
    public void AnsweredRequestsBlocksAndRemovalsMoveFriendsBetweenLists()
    {
        FriendData friends = ClientDateBase.Instance()._FriendData;
        // 31 is a friend, and 33 and 35 are pending requests.
        var list = new SC_FriendInfo();
        list.info.Add(new FriendInfo { roleId = 31, type = FriendData.Friend });
        list.info.Add(new FriendInfo { roleId = 33, type = FriendData.Apply });
        list.info.Add(new FriendInfo { roleId = 35, type = FriendData.Apply });
        server.Send(MsgCode.SC_FRIEND_LIST, list);
        // Type 0 accepts 33; type 1 refuses 35.
        var accept = new SC_AddFriendAffirm { type = 0 };
        accept.roleId.Add(33);
        server.Send(MsgCode.SC_FRIEND_ADD_CONFIRM, accept);
        var refuse = new SC_AddFriendAffirm { type = 1 };
        refuse.roleId.Add(35);
        server.Send(MsgCode.SC_FRIEND_ADD_CONFIRM, refuse);
        // The block message is sent last, so waiting on TotalBlockNum also covers the two answers
        // sent before it.
        server.Send(MsgCode.SC_BLOCK_FIREND, new SC_BlackListFriend { info = new FriendInfo { roleId = 31, type = FriendData.BlackRoom } });
        Assert.True(EngineLoop.RunUntil(() => friends.TotalBlockNum == 1, 5));

        // 31 has moved to the block list, so only 33 shows as a friend; both requests have been
        // answered, so none remain.
        Assert.Equal(new[] { 33 }, Ids(friends, FriendToggle_Enum.MyFriend));
        Assert.Empty(friends.GetAllRequestFriendRoleIdList());

        // Removing a blocked role empties the block list, and the friend total stays at 1 (33).
        server.Send(MsgCode.SC_REMOVE_FIREND, new SC_RemoveFriend { roleId = 31 });
        Assert.True(EngineLoop.RunUntil(() => friends.TotalBlockNum == 0, 5));
        Assert.Equal(1, friends.TotalFriendsNum);
    }

    static int[] Ids(FriendData friends, FriendToggle_Enum list)
    {
        // Role ids of the entries the given tab would show, in their list order.
        return friends.GetNeedShowList(list).Select(f => f.RoleId).ToArray();
    }

    // ---- 18 player team ----

    [Fact]
    public void TeamInfoMakesTheFirstMemberLeaderAndNoticesRemoveMembers()
    {
        GroupData group = ClientDateBase.Instance()._GroupData;
        // SelfId is the first member and so the captain, which makes the player the leader; 41
        // sits at position 1.
        server.Send(MsgCode.S_TEAM_INFO, new S_TeamInfo { type = 0, info = { Team(5, 3, SelfId, 41) } });
        Assert.True(EngineLoop.RunUntil(() => group.IsInTeam, 5));
        Assert.True(group.IsTeamLeader);
        Assert.Equal(1, group.GetInMyTeamPos(41));

        // Notice type 0 for 41 drops that member while the team remains.
        server.Send(MsgCode.S_TEAM_NOTIFY, new S_TeamInfoNotify { type = 0, roleId = 41 });
        Assert.True(EngineLoop.RunUntil(() => !group.IsInMyTeam(41), 5));
        Assert.True(group.IsInTeam);

        // Notice type 3 for the player's own id ends the player's team membership.
        server.Send(MsgCode.S_TEAM_NOTIFY, new S_TeamInfoNotify { type = 3, roleId = SelfId });
        Assert.True(EngineLoop.RunUntil(() => !group.IsInTeam, 5));
    }

    [Fact]
    public void TeamListFallsBackToTheAllListFilteredByTypeAndApplicantsAreKeyedByRole()
    {
        GroupData group = ClientDateBase.Instance()._GroupData;
        // The type-0 reply is the all-teams list, holding teams of types 101 and 102; the same
        // applicant, 61, is sent twice.
        server.Send(MsgCode.SC_TEAM_LIST, new SC_TeamList { type = 0, info = { Team(1, 101, 51), Team(2, 102, 52), Team(3, 101, 53) } });
        server.Send(MsgCode.S_TEAM_REQ, new S_TeamREQ { type = 1, info = Team(0, 0, 61) });
        server.Send(MsgCode.S_TEAM_REQ, new S_TeamREQ { type = 1, info = Team(0, 0, 61) });
        Assert.True(EngineLoop.RunUntil(() => group.GetApplyList().Count > 0, 5));

        // With no type-101 list of its own, GetTeamList(101) filters the all-teams list to teams 1
        // and 3. Applicants keyed by role keep one entry for 61.
        Assert.Equal(new[] { 1, 3 }, group.GetTeamList(101).Select(t => t.teamId));
        Assert.Single(group.GetApplyList());

        // Once a type-102 list arrives, GetTeamList(102) returns it (team 4) instead of team 2
        // from the all-teams list.
        server.Send(MsgCode.SC_TEAM_LIST, new SC_TeamList { type = 102, info = { Team(4, 102, 54) } });
        Assert.True(EngineLoop.RunUntil(() => group.GetTeamList(102).Single().teamId == 4, 5));
    }

    /// <summary>A team of the given members, the first its captain (SocialScreenTests' teams too).</summary>
    internal static TeamInfo Team(int teamId, int type, params int[] roleIds)
    {
        // The first id becomes the captain. Each member adds one entry to every parallel list at
        // the same index, with the "p" + id name that SocialScreenTests reads.
        var team = new TeamInfo { teamId = teamId, type = type, captainRoleId = roleIds[0] };
        foreach (int id in roleIds)
        {
            team.roleId.Add(id);
            team.icon.Add(11008);
            team.name.Add("p" + id);
            team.formation.Add(new TeamFormation());
            team.lv.Add(10);
            team.capacity.Add(100);
            team.legionName.Add(string.Empty);
        }
        return team;
    }

    // ---- 19 mail ----

    [Fact]
    public void MailboxIsSortedByTimeAndClaimingAllTakesEveryReward()
    {
        MailSTable mail = Data<MailSTable>();
        var box = new SC_MailInfo();
        // Mail 12 has time 200 and one reward; mail 11 has time 100 and an empty items field,
        // which adds no reward.
        box.mail.Add(Mail(12, 200, "30001:2"));
        box.mail.Add(Mail(11, 100, string.Empty));
        server.Send(MsgCode.SC_MAIL_INFO, box);
        Assert.True(EngineLoop.RunUntil(() => mail.MailInFoList.Any(m => m.MailId == 11), 5));
        // Sorted by createTime, mail 11 comes before mail 12. The reward table is keyed by item
        // id, here 30001 from "30001:2".
        Assert.Equal(new[] { 11, 12 }, mail.MailInFoList.Select(m => m.MailId));
        Assert.Equal(30001, mail.AllRewardItemList.Single().Key);

        // A claim reply with mail id -1 covers the whole mailbox: every mail is marked received
        // and open, and the reward table empties.
        var claim = new SC_MailGetItem { mailId = -1 };
        claim.item.Add(new ItemInfo { itemDataId = 30001, itemId = 5, itemNum = 2 });
        server.Send(MsgCode.SC_MAIL_GET, claim);
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(30001) == 2, 5));
        Assert.Empty(mail.AllRewardItemList);
        Assert.True(mail.MailInFoList.All(m => m.HaveRecieved && m.Open));
    }

    [Fact]
    public void NewMailJoinsInTimeOrderAndDeletionsDropOneOrAll()
    {
        MailSTable mail = Data<MailSTable>();
        var box = new SC_MailInfo();
        box.mail.Add(Mail(21, 100, "30001:1"));
        box.mail.Add(Mail(23, 300, "40001:1"));
        server.Send(MsgCode.SC_MAIL_INFO, box);
        // New mail 22, with time 200, is placed between 21 and 23. The open reply is sent last,
        // and the wait is on its effect.
        server.Send(MsgCode.S_MAIL_NEW, new S_MailInfo { mail = Mail(22, 200, string.Empty) });
        server.Send(MsgCode.SC_MAIL_OPEN, new SC_MailState { mailId = 22 });
        Assert.True(EngineLoop.RunUntil(() => mail.MailInFoList.Any(m => m.MailId == 22 && m.Open), 5));
        Assert.Equal(new[] { 21, 22, 23 }, mail.MailInFoList.Select(m => m.MailId));

        // Deleting 21 also drops its 30001 reward, which leaves only 40001 from mail 23.
        server.Send(MsgCode.SC_MAIL_DEL, new SC_MailState { mailId = 21 });
        Assert.True(EngineLoop.RunUntil(() => mail.MailInFoList.Count == 2, 5));
        Assert.Equal(40001, mail.AllRewardItemList.Single().Key);

        // Mail id -1 deletes every mail and every reward.
        server.Send(MsgCode.SC_MAIL_DEL, new SC_MailState { mailId = -1 });
        Assert.True(EngineLoop.RunUntil(() => mail.MailInFoList.Count == 0, 5));
        Assert.Empty(mail.AllRewardItemList);
    }

    static MailInfo Mail(int id, long time, string items)
    {
        return new MailInfo { mailId = id, mailType = 1, createTime = time, items = items, title = "-1", info = "-1" };
    }

    // ---- 20 chat and voice ----

    [Fact]
    public void ChannelKeepsTheLatestFiftyLinesAndOnlyOthersLinesMarkItUnread()
    {
        TalkingData talk = ClientDateBase.Instance().TalkingData;
        // 51 lines from another player are sent with channel id 99 and read from the world list.
        var batch = new S_ChatMsg { channelId = 99 };
        for (int i = 0; i < 51; i++)
        {
            batch.roleId.Add(77); batch.msg.Add("m" + i); batch.heroId.Add(10001); batch.isVoice.Add(false);
            batch.nickName.Add("Ann"); batch.vipLv.Add(1); batch.time.Add(i); batch.voiceLength.Add(0);
        }
        talk.AddTalkingData__Text(batch);
        Assert.True(talk.HaveNewMessage(UiTalkenum.world));
        var world = talk.GetTalkingList(UiTalkenum.world);
        // The list keeps 50 lines, so the oldest, m0, is dropped and m1 comes first.
        Assert.Equal(50, world.Count);
        Assert.Equal("m1", world[0].Content);

        // The player's own line is appended at the end, pushing out m1; world is the same live
        // list, so world[49] sees it. After it is added, world reports no new message.
        talk.AddTalkingData__Text(new CS_ChatSend { channelId = (int)ChatRoomChannel.WORLD, msg = "mine" });
        Assert.Equal("mine", world[49].Content);
        Assert.False(talk.HaveNewMessage(UiTalkenum.world));
    }
}
