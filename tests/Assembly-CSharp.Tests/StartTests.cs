using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The start, login, role creation and the town, played through their screens against
/// the TestServer.
/// </summary>
public class StartTests
{
    [Fact]
    public void LaunchOpensTheLoginScreenWithTheServerListsEntry()
    {
        TestGame.Launch();

        Transform entry = UI_Login.Instance.transform.Find("ports/ScrollRect/toggle_group__port/port");
        Assert.Equal("Local server", entry.Find("toggle__port/Label__name").GetComponent<Text>().text);
        Assert.True(entry.Find("toggle__port").GetComponent<Toggle>().isOn);
        Assert.Equal(8001, UI_Login.Instance.Port);
    }

    [Fact]
    public void LoginButtonSendsTheTypedAccountAndAnEmptyOneShowsAMessage()
    {
        using TestServer server = TestGame.LogIn("");
        Assert.True(EngineLoop.RunUntil(() => TestGame.Message() != null, 5));
        Assert.Equal("Please enter an account name.", TestGame.Message());

        TestGame.Find<InputField>(UI_Login.Instance, "Login/input__frame").text = "Aki";
        EngineLoop.Click(UI_Login.Instance.transform.Find("Login/button__login").gameObject);
        Packet login = server.Receive();
        Assert.Equal(MsgCode.CS_LOGIN, login.Code);
        Assert.Equal("Aki", login.ReadProtobuf<Msg.CS_Login>().username);
    }

    [Fact]
    public void RandomNameOpensRoleCreationWhoseEnterButtonSendsTheNameShown()
    {
        using TestServer server = TestGame.LogIn();
        Assert.Equal(MsgCode.CS_LOGIN, server.Receive().Code);
        // The role-choice model is art: the test supplies the two roles that the screen shows.
        GameObject roles = Session.GetHeroBundle("SwicthRoles").LoadAsset<GameObject>("SwicthRoles");
        TestGame.Art(roles, "Grunt", typeof(Animator));
        TestGame.Art(roles, "Aimee", typeof(Animator));

        server.Send(MsgCode.SC_RANDOM_NAME, new Msg.SC_RandomName { playerName = "Aki" });
        Assert.True(EngineLoop.RunUntil(() => UINewManager.HasWindowOpened<UI_CreateRole>(), 5));
        var screen = Object.FindObjectOfType<UI_CreateRole>();
        InputField name = TestGame.Find<InputField>(screen, "input__name");
        // The screen picks a role at random; the player picks the other one.
        GameObject aimee = screen.transform.Find("image__aimee_normal").gameObject;
        bool pickAimee = aimee.activeSelf;
        EngineLoop.Click(pickAimee ? aimee : screen.transform.Find("image__grunt_normal").gameObject);
        EngineLoop.Click(screen.transform.Find("button__enter").gameObject);

        // The screen fills in a name of its own from the RandomName table; that is what is sent.
        Msg.CS_CreateRole create = server.Receive().ReadProtobuf<Msg.CS_CreateRole>();
        Assert.Equal(name.text, create.name);
        Assert.Contains("·", create.name);
        Assert.Equal(pickAimee ? 0 : 1, create.camp);
    }

    [Fact]
    public void LoginEntersTheTownAndTheWorldMapTransfersThePlayer()
    {
        // A player in the snow field, outside the main cities, so the map button opens the world map.
        Msg.SC_Login login = TestGame.PlayerLogin();
        login.selfInfo.cityId = 3;
        using TestServer server = TestGame.EnterTown(login);
        // The scene's loading screen has closed once the town is entered.
        Assert.False(UINewManager.HasWindowOpened<UI_SceneLoading>());
        UI_Main main = Logic_Main.Ui_main;
        Assert.Equal("Aki", TestGame.Find<Text>(main, "RoleInfo/text__role_name").text);
        Assert.Equal("Lv.3", TestGame.Find<Text>(main, "RoleInfo/text__role_level").text);

        // The player's own map is refused with a tip and the map closes; the main screen takes taps again.
        EngineLoop.Click(main.transform.Find("Map/button__map").gameObject);
        TestGame.Tap(TestGame.Opened<UI_WorldMap>(), "Map/button__Snow");
        Assert.True(EngineLoop.RunUntil(() => TestGame.Tip() != null && main.isActiveAndEnabled, 5));
        Assert.Equal("You are already on this map.", TestGame.Tip());
        Assert.Null(Object.FindObjectOfType<UI_WorldMap>());

        EngineLoop.Click(main.transform.Find("Map/button__map").gameObject);
        TestGame.Opened<UI_WorldMap>();
        EngineLoop.Click(Object.FindObjectOfType<UI_WorldMap>().transform.Find("Map/button__Orc").gameObject);
        Packet transfer = server.Receive();
        Assert.Equal(MsgCode.CS_SCENE_TRANSFER, transfer.Code);
        Assert.Equal(2, transfer.ReadProtobuf<Msg.CS_Scene_Transfer>().transferId);

        server.Send(MsgCode.SC_SCENE_TRANSFER, new Msg.SC_Scene_Transfer { sceneId = 2, part = 1 });
        server.Receive(MsgCode.CS_SCENE_LOADED);
        Assert.Equal("Orc", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("Orc", ClientSystem.Instance.GetSystem<System_MapTransfer>().CurrentScenceName);

        // In the orc city the map button opens the city map, which lists the NPCs of scene 2.
        server.Send(MsgCode.SC_SCENE_LOADED, null);
        Assert.True(EngineLoop.RunUntil(() => Logic_Main.Ui_main != null && Logic_Main.Ui_main.isActiveAndEnabled, 10));
        EngineLoop.Click(Logic_Main.Ui_main.transform.Find("Map/button__map").gameObject);
        Transform npcs = TestGame.Opened<UI_CityMap>().transform.Find("NpcList/ScrollRect/Grid_Npc");
        Assert.Equal(new[] { "Orc guard " }, npcs.GetComponentsInChildren<Text>().Select(t => t.text));
    }
}
