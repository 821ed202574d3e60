using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Settings, notices, the guide and function opening, emergency tips and remote storage,
/// played through their screens against the TestServer.
/// </summary>
public class SystemScreenTests
{
    // The login screen's notice button opens the notice board with the Notice table's text.
    [Fact]
    public void LoginNoticeButtonOpensTheNoticeBoardWithItsTableText()
    {
        TestGame.Launch();
        UI_Notice notice = UnityEngine.Object.FindObjectOfType<UI_Notice>();
        EngineLoop.Click(notice.transform.Find("button__close").gameObject);
        Assert.False(notice.gameObject.activeSelf);

        EngineLoop.Click(UI_Login.Instance.transform.Find("button__notice").gameObject);
        Assert.True(notice.gameObject.activeSelf);
        Assert.Equal("Notice", TestGame.Find<Text>(notice, "Notice/text__title").text);
        Assert.Equal("This is a local server.", TestGame.Find<Text>(notice, "Notice/ScrollRect/text__content").text);
    }

    // A CDN without its server list shows the server-list notice, whose confirm reads it
    // again; a newer CDN version then opens the update notice and loading stops.
    [Fact]
    public void MissingServerListNoticeRetriesAndANewerVersionOpensTheUpdateNotice()
    {
        TestGame.Launch();
        string cdn = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(cdn, "Version.txt"), "2");
        GameConfigPVO.Instance.cdnUrl = "file://" + cdn;
        // The loading screen as the first scene holds it, run again against that CDN.
        UI_Loading loading = new GameObject("UI_Loading", typeof(RectTransform)).AddComponent<UI_Loading>();
        Slider slider = new GameObject("Slider").AddComponent<Slider>();
        typeof(UI_Loading).GetField("mSlider", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loading, slider);
        try
        {
            loading.StartLoad();
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI_ServerListNotice") != null, 5));
            Assert.False(UINewManager.ContainWindow(typeof(UI_UpdateNotice).Name));

            // The list saved with plain line ends and no break after its last row.
            string list = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "cdn", "ServerList.csv"));
            File.WriteAllText(Path.Combine(cdn, "ServerList.csv"), list.Replace("\r\n", "\n").TrimEnd('\n'));
            EngineLoop.Click(GameObject.Find("UI_ServerListNotice").transform.Find("ButtonGroup/button__confirm").gameObject);
            Assert.True(EngineLoop.RunUntil(() => UINewManager.HasWindowOpened<UI_UpdateNotice>(), 5));
            Assert.Null(GameObject.Find("UI_ServerListNotice"));
            Assert.Equal(2, VersionManager.Instance.Version);
            Assert.Single(DataManager.Instance.SeverLoginList);
            EngineLoop.RunSeconds(1);
            Assert.Equal(0, slider.value);
        }
        finally
        {
            // Leaves the game's static event listeners as the login stage leaves them.
            loading.Destory();
            Directory.Delete(cdn, true);
        }
    }

    // The server's notices scroll across the town's announcement one after another.
    [Fact]
    public void ServerNoticesScrollAcrossTheTownInTurn()
    {
        using TestServer server = TestGame.EnterTown();
        var notices = new Msg.S_NoticeInfo();
        notices.infos.Add(new Msg.NoticeInfo { type = 1, subType = 1, @params = "first" });
        notices.infos.Add(new Msg.NoticeInfo { type = 1, subType = 1, @params = "second" });
        server.Send(MsgCode.S_SEND_NOTICE, notices);

        Assert.True(EngineLoop.RunUntil(() => Screen<UI_Announce>() != null, 5, false));
        Text text = TestGame.Find<Text>(Screen<UI_Announce>(), "AnnounceBg/text__Announce");
        Assert.Equal("Notice: first", text.text);
        Assert.True(EngineLoop.RunUntil(() => text.text == "Notice: second", 8, false));
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_Announce>() == null, 8, false));
    }

    // The settings screen from UI_Main shows the player; its music switch mutes the music
    // and keeps the setting, and a second tap turns it on again; a language picked on its language
    // page changes the screens' texts and is kept; a GM command typed and sent reaches the server;
    // a hero picked on its image page is sent as the player's figure.
    [Fact]
    public void SettingsShowThePlayerSwitchTheLanguageAndSendGmCommands()
    {
        using TestServer server = TestGame.EnterTown();
        UI_Setting setting = OpenSettings();
        Assert.Equal("Aki", TestGame.Find<Text>(setting, "RoleInfo/text__role_name").text);
        Assert.Equal("Lv.3", TestGame.Find<Text>(setting, "RoleInfo/text__role_level").text);
        Assert.Equal("Settings", TestGame.Find<Text>(setting, "Title/text__title").text);

        EngineLoop.Click(setting.transform.Find("toggle_group/toggle__gm").gameObject);
        InputField command = TestGame.Find<InputField>(setting, "GM/input__cdkey");
        command.text = "additem 10001 5";
        EngineLoop.Click(setting.transform.Find("GM/button__confirm").gameObject);
        Assert.Equal("additem 10001 5", server.Receive(MsgCode.CS_GMCMD).ReadProtobuf<Msg.GmCmd>().cmd);
        server.Send(MsgCode.SC_GMCMD, new Msg.GmCmd { cmd = "added" });
        Assert.True(EngineLoop.RunUntil(() => TestGame.Find<Text>(setting, "GM/text_feedback").text == "added", 5));
        Assert.Equal("", command.text);

        // The image page lists the player's heroes of its camp (orc); one picked and saved is sent
        // as the player's figure.
        var heroes = new Msg.SC_HeroList();
        foreach (int id in new[] { 12004, 12001 })
        {
            var hero = new Msg.HeroInfo { heroId = id, quality = 1, lv = 1 };
            for (int i = 0; i < 4; i++) hero.skill.Add(new Msg.HeroSkillInfo { lv = 1 });
            heroes.hero.Add(hero);
        }
        server.Send(MsgCode.SC_HERO_LIST, heroes);
        Assert.True(EngineLoop.RunUntil(() => ClientDateBase.Instance().HeroData.HaveHero(12001), 5));
        EngineLoop.Click(setting.transform.Find("toggle_group/toggle__equipmaterial").gameObject);
        Transform images = setting.transform.Find("ChangeImage/ScrollRect/Heros");
        Assert.Equal(2, images.childCount);
        Assert.Equal("Orc hero", TestGame.Find<Text>(setting, "ChangeImage/text__hero_name").text);
        EngineLoop.Click(images.GetChild(1).gameObject);
        EngineLoop.Click(setting.transform.Find("ChangeImage/button__changename").gameObject);
        Assert.Equal(12001, server.Receive(MsgCode.CS_SCENE_SET_FIGURE).ReadProtobuf<Msg.CS_Scene_SetFigure>().heroId);
        EngineLoop.Click(setting.transform.Find("toggle_group/toggle__generalitem").gameObject);
        try
        {
            GameObject music = setting.transform.Find("RoleInfo/GameSetting/Music/button__music").gameObject;
            AudioSource bgMusic = AudioManager.Instance.GetComponent<AudioSource>();
            EngineLoop.Click(music);
            Assert.True(EngineLoop.RunUntil(() => bgMusic.mute, 5, false));
            Assert.Equal("False", PlayerPrefs.GetString("BGMusic"));
            EngineLoop.Click(music);
            Assert.True(EngineLoop.RunUntil(() => !bgMusic.mute, 5, false));
            Assert.Equal("True", PlayerPrefs.GetString("BGMusic"));

            EngineLoop.Click(setting.transform.Find("RoleInfo/GameSetting/button__language").gameObject);
            Transform list = setting.transform.Find("Language/ScrollRect_LanguageList/LanguageList");
            Assert.Equal(3, list.childCount);
            EngineLoop.Click(list.GetChild(1).gameObject);
            EngineLoop.Click(setting.transform.Find("Language/button__confirm").gameObject);
            Assert.Equal("設定", TestGame.Find<Text>(setting, "Title/text__title").text);
            Assert.Equal(2, PlayerPrefs.GetInt("Language", -1));
            EngineLoop.Click(setting.transform.Find("button__close").gameObject);
            Assert.True(EngineLoop.RunUntil(() => Logic_Main.Ui_main.isActiveAndEnabled, 5, false));
            Assert.Equal("公告", TestGame.Find<Text>(Logic_Main.Ui_main, "SystemButton/Grid_system/Button__notice/button__notice/text__word").text);
        }
        finally
        {
            ClientDateBase.Instance().UpdateLanuageState(LanguageEnum.English);
            DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.MusicBG, true);
        }
    }

    // A level-up reply starts the guide that the new level lists. Its first step opens the
    // function-opening screen for the notice button; its next plays a dialogue, whose speaker is
    // filmed into the render texture of its portrait; its third puts the guide's finger on
    // the notice button's label, and the player's tap on the button moves the guide on to its last,
    // the progress towards the guides' reward, whose close ends it.
    [Fact]
    public void LevelUpStartsItsGuideWhichOpensAFunctionThenPointsAtItsButton()
    {
        using TestServer server = TestGame.EnterTown();
        server.Send(MsgCode.S_ROLE_LEVEL_UP, new Msg.S_RoleLevel { roleLv = 4 });
        Assert.Equal(2001, GuideProgress(server));
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_FunctionOpen>() != null, 5, false));
        Transform notice = Logic_Main.Ui_main.transform.Find("SystemButton/Grid_system/Button__notice/button__notice");
        Assert.False(notice.gameObject.activeInHierarchy);

        CloseFunctionOpen();
        Assert.Equal(2002, GuideProgress(server));
        Assert.True(notice.gameObject.activeSelf);
        UI_PlotTalking dialogue = UI_PlotTalking.Instance;
        RawImage portrait = TestGame.Find<RawImage>(dialogue, "Talking/Left/Camera_3DIcon");
        Assert.True(portrait.enabled);
        Assert.Same(portrait.transform.Find("RTCamera").GetComponent<Camera>().targetTexture, portrait.texture);
        Assert.NotNull(portrait.texture);
        EngineLoop.Click(dialogue.transform.Find("button_mask").gameObject);
        Assert.Equal("Hello.", TestGame.Find<Text>(dialogue, "Talking/Left/text__talking").text);
        // Dialogue 1's second line follows by itself and is typed out; a tap ends the dialogue.
        EngineLoop.RunSeconds(3);
        Assert.Equal("Goodbye.", TestGame.Find<Text>(dialogue, "Talking/Left/text__talking").text);
        EngineLoop.Click(dialogue.transform.Find("button_mask").gameObject);
        Assert.Equal(2003, GuideProgress(server));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("Canvas_Guide/text__word/UI_Guide") != null, 5, false));
        Transform finger = GameObject.Find("Canvas_Guide/text__word/UI_Guide").transform;
        Assert.Equal("Tap here for the notice.", finger.Find("0/text__tips").GetComponent<Text>().text);
        // The label lifted onto the guide's canvas leaves its copy on the button.
        Assert.NotNull(notice.Find("text__word"));

        EngineLoop.Click(notice.gameObject);
        Assert.Equal(2004, GuideProgress(server));
        // The tap is the notice button's own too: it opens the notice board.
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_Notice>() != null, 5, false));
        UI_GuideReward progress = Object.FindObjectOfType<UI_GuideReward>();
        Assert.Equal("1/3", TestGame.Find<Text>(progress, "slider__progress/text__progress").text);
        EngineLoop.Click(progress.transform.Find("button__close").gameObject);
        Assert.Equal(2005, GuideProgress(server));
        Assert.Equal(-1001, GuideProgress(server));
        Assert.False(GuideMan.isInGuide);
    }

    // A level-up guide whose first step waits for UI_Main holds while the bottom button
    // group is closed, and goes on to its function-opening screen once the group is opened again.
    [Fact]
    public void LevelUpGuideWaitsForTheClosedBottomGroupAndGoesOnWhenItOpens()
    {
        using TestServer server = TestGame.EnterTown();
        GameObject menu = Logic_Main.Ui_main.transform.Find("FunctionButton/button__main_menu").gameObject;
        EngineLoop.Click(menu);
        EngineLoop.RunSeconds(0.5f);
        server.Send(MsgCode.S_ROLE_LEVEL_UP, new Msg.S_RoleLevel { roleLv = 4 });
        Assert.Equal(2001, GuideProgress(server));
        EngineLoop.RunSeconds(1);
        Assert.Null(Screen<UI_FunctionOpen>());

        EngineLoop.Click(menu);
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_FunctionOpen>() != null, 5, false));
    }

    // Function opening without a guide: a task's reward that lifts the player to the level
    // of a function's row opens that function's screen, once; closing it shows the function's button.
    [Fact]
    public void LevelReachedByATaskRewardOpensTheNewFunctionOnce()
    {
        Msg.SC_Login login = TestGame.PlayerLogin();
        login.info.lv = 1;
        using TestServer server = TestGame.EnterTown(login);
        GameObject notice = Logic_Main.Ui_main.transform.Find("SystemButton/Grid_system/Button__notice/button__notice").gameObject;
        Assert.False(notice.activeInHierarchy);

        server.Send(MsgCode.SC_QUEST_AWARD, new Msg.SC_QuestAward { questId = 1, roleLv = 2 });
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_FunctionOpen>() != null, 5, false));
        CloseFunctionOpen();
        Assert.True(notice.activeInHierarchy);

        server.Send(MsgCode.SC_QUEST_AWARD, new Msg.SC_QuestAward { questId = 1, roleLv = 2 });
        EngineLoop.RunSeconds(1);
        Assert.Null(Screen<UI_FunctionOpen>());
    }

    /// <summary>Taps the function-opening screen once its icon has grown in; the icon flies to its button.</summary>
    static void CloseFunctionOpen()
    {
        EngineLoop.RunSeconds(0.5f);
        EngineLoop.Click(Screen<UI_FunctionOpen>().transform.Find("button__close").gameObject);
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_FunctionOpen>() == null, 5, false));
    }

    // A task's dialogue, as the task's NPC starts it, reports the task's progress for each step,
    // also when one speaker says both: dialogue 1's lines (steps 1 and 2) send 1, then 1 + 2.
    [Fact]
    public void TaskDialogueReportsEachStepOfOneSpeaker()
    {
        Msg.SC_Login login = TestGame.PlayerLogin();
        login.selfInfo.mainQuest.Add(new Msg.QuestInfo { questId = 1, value = 0, completeValue = 1 });
        using TestServer server = TestGame.EnterTown(login);
        UI_PlotTalking dialogue = UI_PlotTalking.ShowMessage(1, 1, true);
        Assert.Equal(1, server.Receive(MsgCode.CS_QUEST_CLIENT_PROGRESS).ReadProtobuf<Msg.CS_QuestClientProgress>().progress);
        EngineLoop.Click(dialogue.transform.Find("button_mask").gameObject);
        EngineLoop.RunSeconds(3);
        Assert.Equal("Goodbye.", TestGame.Find<Text>(dialogue, "Talking/Left/text__talking").text);
        Assert.Equal(3, server.Receive(MsgCode.CS_QUEST_CLIENT_PROGRESS).ReadProtobuf<Msg.CS_QuestClientProgress>().progress);
    }

    /// <summary>The guide's progress that the client saves on the server: guide id * 1000 + step.</summary>
    static long GuideProgress(TestServer server)
    {
        return server.Receive(MsgCode.CS_UPDATE_GUILDID).ReadProtobuf<Msg.CS_UpdateGuildId>().guildId;
    }

    // A fighting-power comparison asked by another player opens the emergency tip; its
    // confirm answers the request.
    [Fact]
    public void FightCompareRequestOpensTheEmergencyTipWhoseConfirmAnswersIt()
    {
        using TestServer server = TestGame.EnterTown();
        server.Send(MsgCode.S_FIGHT_COMPARE_REQ, new Msg.S_Fight_Compare { reqRoleId = 9, reqRoleName = "Ben" });
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_EmergencyEventTips>() != null, 5, false));
        UI_EmergencyEventTips tips = Screen<UI_EmergencyEventTips>();
        Assert.Equal("Ben wants to compare fighting power.", TestGame.Find<Text>(tips, "text__des").text);

        EngineLoop.Click(tips.transform.Find("button__confirm").gameObject);
        Assert.Equal(9, server.Receive(MsgCode.CS_FIGHT_COMPARE).ReadProtobuf<Msg.CS_Fight_Compare>().targetRoleId);
        Assert.False(tips.gameObject.activeSelf);
    }

    // Waking in the town, the program reads the battle speed that it stored on the server;
    // a speed that it stores goes back to the server.
    [Fact]
    public void TownReadsTheStoredSpeedFromTheServer()
    {
        Session.SpeedState = -1;
        using TestServer server = TestGame.LogIn();
        Assert.Equal(MsgCode.CS_LOGIN, server.Receive().Code);
        server.Send(MsgCode.SC_LOGIN, TestGame.PlayerLogin());
        Msg.CS_KV_Get get = server.Receive(MsgCode.CS_KV_GET).ReadProtobuf<Msg.CS_KV_Get>();
        Assert.Equal(new[] { "SpeedState" }, get.key);
        var reply = new Msg.SC_KV_Get { id = get.id };
        reply.value.Add(new Msg.StringKV { key = "SpeedState", value = "1" });
        server.Send(MsgCode.SC_KV_GET, reply);
        Assert.True(EngineLoop.RunUntil(() => Session.SpeedState == 1, 5, false));
        // The battle screen's speed button stores it back (StoryBattleScreenTests' battle).
    }

    // The group's harmless mistake: renaming to an empty name shows its tip and sends nothing.
    [Fact]
    public void RenamingToAnEmptyNameShowsATipAndSendsNothing()
    {
        using TestServer server = TestGame.EnterTown();
        UI_Setting setting = OpenSettings();
        EngineLoop.Click(setting.transform.Find("RoleInfo/button__changename").gameObject);
        InputField name = TestGame.Find<InputField>(setting, "ChangeName/input__name");
        Assert.Equal("Aki", name.text);

        name.text = "";
        EngineLoop.Click(setting.transform.Find("ChangeName/ButtonGroup/button__changename").gameObject);
        Assert.Equal("Please enter a name.", GameObject.Find("UI_ErrorDialog").transform.Find("text__message").GetComponent<Text>().text);
        Assert.True(setting.transform.Find("ChangeName").gameObject.activeSelf);

        name.text = "Ben";
        EngineLoop.Click(setting.transform.Find("ChangeName/ButtonGroup/button__changename").gameObject);
        Packet rename = server.Receive();
        Assert.Equal(MsgCode.CS_RENAME, rename.Code);
        Assert.Equal("Ben", rename.ReadProtobuf<Msg.CS_ReName>().playerName);
        Assert.Equal("Aki", ClientDateBase.Instance().PlayerInfoData.PlayerName);
    }

    /// <summary>Opens the settings screen from UI_Main's role icon.</summary>
    static UI_Setting OpenSettings()
    {
        EngineLoop.Click(Logic_Main.Ui_main.transform.Find("RoleInfo/button__roleicon_frame").gameObject);
        Assert.True(EngineLoop.RunUntil(() => Screen<UI_Setting>() != null, 5, false));
        return Screen<UI_Setting>();
    }

    static T Screen<T>() where T : UI_Behaviour
    {
        var screen = UIManager.Instance.GetUi<T>() as T;
        return screen != null && screen.isActiveAndEnabled && screen.GetUiState() == UIState.Opening ? screen : null;
    }
}
