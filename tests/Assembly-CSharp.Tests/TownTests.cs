using DataBaseSpace;
using UnityEngine;
using Xunit;

/// <summary>
/// The rule of the main cities that the town's transfers rest on (the town itself is played in
/// StartTests): which capital a camp goes to, and when an NPC's task needs a transfer first.
/// </summary>
public class TownTests : LaunchedTests
{
    /// <summary>Logs in as a level-3 human (camp 0) in scene 1 ("Town"), part 1.</summary>
    void Login()
    {
        var login = new Msg.SC_Login
        {
            info = new Msg.PlayerInfo { playerId = 7, playerName = "Aki", heroId = 1, camp = 0, lv = 3 },
            selfInfo = new Msg.SelfInfo { serverId = "S1", chatIp = "127.0.0.1:1", cityId = 1, partId = 1, guildId = -1001 },
        };
        server.Send(MsgCode.SC_LOGIN, login);
        Assert.True(EngineLoop.RunUntil(() => MainGame.Instance.CurrentStage is TownStage, 5));
    }

    [Fact]
    public void CapitalsFollowTheCampAndATaskNpcInTheSameSceneNeedsNoTransfer()
    {
        Login();
        var transfer = ClientSystem.Instance.GetSystem<System_MapTransfer>();
        Assert.True(transfer.IsPlayerInSelfCity());
        Assert.False(System_MapTransfer.IsPlayerNotInNpcScence(1001));

        // The opponent's capital of a human player is the orc one (transfer 2).
        transfer.TransferMainCity_DoSomething(false, () => { });
        Packet request = server.Receive();
        Assert.Equal(MsgCode.CS_SCENE_TRANSFER, request.Code);
        Assert.Equal(2, request.ReadProtobuf<Msg.CS_Scene_Transfer>().transferId);
        Assert.Equal(UI_Enum.ScenceTransferStateEnum.TransferScence, ClientDateBase.Instance().ScenceTransferStateScenceEnum);
    }
}
