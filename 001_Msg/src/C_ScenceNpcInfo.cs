/*
 * Read-only view of one scene NPC row. SetInfo loads the row by id, and each property returns one
 * field unchanged. ScenceNpcCTable builds one of these for each NPC in a scene.
 */
using UnityEngine;


public class C_ScenceNpcInfo {

    private ScenceNpcCVO scenceNpcCvo;

    public C_ScenceNpcInfo()
    {
    }

    public void SetInfo(int id)
    {
        scenceNpcCvo = LoaderManager.Instance.GetTable<ScenceNpcCTable>().Get(id);

    }

    public int Id
    {
        get { return scenceNpcCvo.id; }
    }

    public int SceneId
    {
        get { return scenceNpcCvo.SceneID; }
    }

    public int ScenePartId
    {
        get { return scenceNpcCvo.ScenePartId; }
    }

    public int TransferId
    {
        get { return scenceNpcCvo.transferID; }
    }

    public string Name
    {
        get { return scenceNpcCvo.Name; }
    }

    public string FunctionName
    {
        get { return scenceNpcCvo.functionName; }
    }

    public int DialogId
    {
        get { return scenceNpcCvo.dialogId; }
    }

    public int DummyType
    {
        get { return scenceNpcCvo.DummyType; }
    }

    public string ScenePosition
    {
        // Raw text from the table; no coordinate parsing is done here.
        get { return scenceNpcCvo.scenePosition; }
    }

    public string NpcIcon
    {
        get { return scenceNpcCvo.NpcIcon; }
    }
}
