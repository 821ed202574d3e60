using Msg;

/// <summary>
/// The server's answer to a transfer request (System_MapTransfer): the new scene is recorded and
/// loaded as at login; once it is loaded, Logic_Main runs the waiting transfer callback.
/// </summary>
public class SceneMsg : IMsgProcesser
{
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.SC_SCENE_TRANSFER, SceneTransfer),
        };
    }

    void SceneTransfer(Packet pack)
    {
        SC_Scene_Transfer data = pack.ReadProtobuf<SC_Scene_Transfer>();
        System_MapTransfer transfer = ClientSystem.Instance.GetSystem<System_MapTransfer>();
        transfer.UpdateScenceTransferInfo(data);
        SceneSTable.Instance.Clear();
        SceneSTable.Instance.currentSceneId = data.sceneId;
        string sceneName = SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().Get(data.sceneId).SceneResource;
        transfer.CurrentScenceName = sceneName;
        MainGame.Instance.ChangeStage<TownStage>(sceneName);
    }
}
