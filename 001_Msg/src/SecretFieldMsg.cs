/*
 * Decodes replies about the field entered through S_SECRET_ENTER and passes them to client state,
 * with GetMsgCodes pairing each code with one handler. Entering is the heavy path: it records the
 * entry, sets the player position, clears scene and session state, fills SceneSTable with the new
 * scene id, events and field config, and then switches stage. Event-info and formation replies
 * only update stored data, and event removal deletes a single event by its id.
 */
using Msg;
using ProtoBuf;
using UnityEngine;
using System;
using Object = System.Object;

/// <summary>
/// 消息回调
/// </summary>
public class SecretFieldMsg : IMsgProcesser
{
    public SecretFieldMsg()
    {
     
    }

    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
            new MsgRegistInfo(MsgCode.S_SECRET_ENTER, OnEnterSecretField),
            new MsgRegistInfo(MsgCode.SC_SECRET_EVENT_INFO, OnGetEventInfo),
            new MsgRegistInfo(MsgCode.SC_SECRET_HANDLE_EVENT, OnGetHandleInfo),
            new MsgRegistInfo(MsgCode.S_SECRET_LAVER, OnGetLeaveInfo),
            new MsgRegistInfo(MsgCode.S_SECRET_FORMATION_INFO, OnGetSecretFormationInfo),
            new MsgRegistInfo(MsgCode.S_SECRET_FORMATION_CHANGE, OnGetSecretFormationChange),
        };
    }

    private void OnEnterSecretField(Packet pack)
    {
        S_SecretEnter sSecretEnter = pack.ReadProtobuf<S_SecretEnter>();
        DataManager.GetTable<SecretFieldSTable>().OnSecretEnter(sSecretEnter);
		SceneSTable.Instance.SelfVO.SetPosition(sSecretEnter.x,sSecretEnter.y,sSecretEnter.z);
        // Both clears run after the position is set and before the new scene id, event list and
        // field config are assigned.
        SceneSTable.Instance.Clear();
        SingletonGeneric<Session>.Instance.Clear();
        SceneSTable.Instance.currentSceneId = sSecretEnter.sceneId;
        SceneSTable.Instance.eventList = sSecretEnter.@event;
        // The field config is looked up by secretId, while the scene resource below is looked up
        // by sceneId.
        SceneSTable.Instance.currentFieldCVO =
            SingletonGeneric<LoaderManager>.Instance.GetTable<SecretFieldCTable>().Get(sSecretEnter.secretId);
        string sceneName =
            SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().Get(sSecretEnter.sceneId).SceneResource;
        ClientSystem.Instance.GetSystem<System_MapTransfer>().CurrentScenceName = sceneName;

        // The stage switch comes last, after every SceneSTable value and the scene name have been
        // assigned.
        MainGame.Instance.ChangeStage<TownStage>(sceneName);
    }

    private void OnGetEventInfo(Packet pack)
    {
        SC_SecretEventInfo sc_SecretEventInfo = pack.ReadProtobuf<SC_SecretEventInfo>();
        DataManager.GetTable<SecretFieldSTable>().OnGetSecretInfo(sc_SecretEventInfo);
    }

    private void OnGetHandleInfo(Packet pack)
    {
        S_SecretRemoveEvent s_SecretRemoveEvent = pack.ReadProtobuf<S_SecretRemoveEvent>();
        SceneSTable.Instance.DeleteSecretEvent(s_SecretRemoveEvent.eventId);
    }

    private void OnGetLeaveInfo(Packet pack)
    {
    }

    /// <summary>
    /// Formation replies go to the SecretTable in ClientDateBase, not to the DataManager table that
    /// receives enter and event info.
    /// </summary>
    private void OnGetSecretFormationInfo(Packet pack)
    {
        S_SecretFormationInfo s_SecretFormationInfo = pack.ReadProtobuf<S_SecretFormationInfo>();
        ClientDateBase.Instance().SecretTable.OnGetSecretFormationInfo(s_SecretFormationInfo);
    }
    private void OnGetSecretFormationChange(Packet pack)
    {
        S_SecretFormationChange s_SecretFormationChange = pack.ReadProtobuf<S_SecretFormationChange>();
        ClientDateBase.Instance().SecretTable.OnGetSecretFormationChange(s_SecretFormationChange);
    }



}
