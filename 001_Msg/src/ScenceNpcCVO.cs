/*
 * One scene NPC row keyed by id. The position stays an unparsed string, since there is no
 * FliterData step.
 */
using UnityEngine;

public class ScenceNpcCVO : IRow
{
    //ID
    public int id;

    //归属场景
    public int SceneID;

    //场景内位置ID
    public int ScenePartId;

    //传送门ID
    public int transferID;

    //NPC名称
    public string Name;

    //NPC功能名称
    public string functionName;

    //对白ID
    public int dialogId;

    //DummyID类型
    public int DummyType;

    //场景中坐标
    public string scenePosition;

    //NPC头像
    public string NpcIcon;

    public ScenceNpcCVO()
    {
    }

    public override int getKey()
    {
        return id;
    }
}
