/*
 * Tracks the player's current scene and scene part, sends scene transfer requests, and turns the
 * player's world position into marker positions on the world map and minimap. Scene names come
 * lazily from a CSV-loaded dictionary keyed 1 to 10, which GetCurrentUiMap matches against
 * CurrentScenceName to pick a UiMapEnum. Transfer calls store an optional callback in a static
 * field, and ActionTransferCallBack runs it once and clears it. Marker math needs
 * InitCurrentMapRect first, then picks a per-map rule that offsets, rotates and scales the
 * position into a ratio.
 */
using System;
using System.Collections.Generic;
using Msg;
using ProtoBuf;
using UnityEngine;

//地图和集合点跳转功能
public class System_MapTransfer : ISystem
{
    /// <summary>
    /// Both overloads copy the server's scene and part ids, which IsPlayerNotInNpcScence compares
    /// against.
    /// </summary>
    public void UpdateScenceTransferInfo(SC_Scene_Transfer data)
    {
        partId = data.part;
        scenceId = data.sceneId;
    }
    public void UpdateScenceTransferInfo(Msg.SelfInfo data)
    {
        partId = data.partId;
        scenceId = data.cityId;
    }

    private string currentScenceName;
    public string CurrentScenceName
    {
        get
        {
            return currentScenceName;
        }
        set
        {
            currentScenceName = value;
        }
    }

    /// <summary>
    /// ScenceId and PartId are read-only outside and change only through UpdateScenceTransferInfo.
    /// </summary>
    private int scenceId;
    public int ScenceId
    {
        get { return scenceId; }
    }
    private int partId;
    public int PartId
    {
        get { return partId; }
    }

    private Dictionary<int, string> _scenceMap;
    private Dictionary<int, string> ScenceMap
    {
        get
        {
            // Loaded on first access and cached. The lookups below index keys 1 to 10 directly,
            // and a missing key throws KeyNotFoundException.
            return _scenceMap ?? (_scenceMap = ResMan.Instance.LoadCSV_SceneDictionary());
        }
    }

    /// <summary>
    /// Static, so one pending callback is shared by every instance; setting it again replaces a
    /// callback not yet run.
    /// </summary>
    private static Action _transferCallback;
    public void ActionTransferCallBack()
    {
        if(_transferCallback != null)
        {
            _transferCallback();
            // Cleared after running so each stored callback runs once.
            _transferCallback = null;
        }
    }
    /// <summary>
    /// 传送到目标场景
    /// </summary>
    /// <param name="callback"></param>
    public void TransferThenDoSomeThing(int transferId,Action callback)
    {
        // A null callback keeps any callback already pending.
        if(callback != null)
        {
            _transferCallback = callback;
        }
        // Unlike MapTransfer, this sends the given transferId without the same-map check.
        TrasferScence(transferId);
    }

    /// <summary>
    /// 主城回城,实现内容：传送到主城，播放快速移动界面
    /// </summary>
    /// <param name="isSelfCity"></param>
    public void TransferMainCity_DoSomething(bool isSelfCity,System.Action callback)
    {
        // Nothing is sent when callback is null. With a callback, the transfer state is set to
        // TransferScence after the request.
        if(callback != null)
        {
            _transferCallback = callback;
            TransferToMainCity(isSelfCity);
            ClientDateBase.Instance().ScenceTransferStateScenceEnum = UI_Enum.ScenceTransferStateEnum.TransferScence;
        }
    }
    /// <summary>
    /// 传送到目标场景
    /// </summary>
    /// <param name="transferId"></param>
    private void TrasferScence(int transferId)
    {
        int code = 519;
        CS_Scene_Transfer csdata = new CS_Scene_Transfer();
        csdata.transferId = transferId;
        Session.Send((short)code, csdata);       
        ClientDateBase.Instance().ScenceTransferStateScenceEnum = UI_Enum.ScenceTransferStateEnum.TransferScence;
    }
    /// <summary>
    /// 传送到主城
    /// </summary>
    private void TransferToMainCity(bool isSelfCity)
    {
        int camp = ClientDateBase.Instance().PlayerInfoData.Camp;
        UiMapEnum playerCountryEnum;
        // Camp 0 maps to Human and any other value to Orc. isSelfCity false picks the other
        // capital.
        if (camp == 0)
        {
            playerCountryEnum = UiMapEnum.Human;
        }
        else
        {
            playerCountryEnum = UiMapEnum.Orc;
        }
        UiMapEnum oppoCountryEnum = playerCountryEnum == UiMapEnum.Human ? UiMapEnum.Orc : UiMapEnum.Human;
        MapTransfer(isSelfCity ? playerCountryEnum : oppoCountryEnum);
    }

    /// <summary>
    /// 判断玩家是否身处当前阵营国都
    /// </summary>
    /// <returns></returns>
    public bool IsPlayerInSelfCity()
    {
        // ScenceMap[1] pairs with camp 0 and ScenceMap[2] with camp 1, so any other camp value
        // gives false.
        return (CurrentScenceName == ScenceMap[2] && ClientDateBase.Instance().PlayerInfoData.Camp == 1) ||
               (CurrentScenceName == ScenceMap[1] && ClientDateBase.Instance().PlayerInfoData.Camp == 0);
    }

    /// <summary>
    /// 判断玩家是否处于主城
    /// </summary>
    /// <returns></returns>
    public bool IsPlayerInMainCity()
    {
        return CurrentScenceName == ScenceMap[1] ||
               CurrentScenceName == ScenceMap[2];
    }
    /// <summary>
    /// Holds the last match, so a scene name matching none of keys 1 to 10 returns the previous
    /// result, or None before any match.
    /// </summary>
    UiMapEnum currentUiMapEnum = UiMapEnum.None;
    public UiMapEnum GetCurrentUiMap()
    {
        // Keys 1 to 10 map in order to Human, Orc, Snow, Desert, FogForest, MoonLight,
        // BattleField, Cemetery, KaisaCity and Deadzone.
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[1])
        {
            currentUiMapEnum = UiMapEnum.Human;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[2])
        {
            currentUiMapEnum = UiMapEnum.Orc;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[3])
        {
            currentUiMapEnum = UiMapEnum.Snow;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[4])
        {
            currentUiMapEnum = UiMapEnum.Desert;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[5])
        {
            currentUiMapEnum = UiMapEnum.FogForest;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[6])
        {
            currentUiMapEnum = UiMapEnum.MoonLight;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[7])
        {
            currentUiMapEnum = UiMapEnum.BattleField;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[8])
        {
            currentUiMapEnum = UiMapEnum.Cemetery;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[9])
        {
            currentUiMapEnum = UiMapEnum.KaisaCity;
        }
        else
        if (CurrentScenceName == ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceMap[10])
        {
            currentUiMapEnum = UiMapEnum.Deadzone;
        }

        return currentUiMapEnum;
    }

    public void MapTransfer(UiMapEnum uiMapEnum)
    {
        int transferId = -1;
        // Any map not listed, such as None, leaves transferId at -1, and the request goes out with
        // that value.
        switch (uiMapEnum)
        {
            case UiMapEnum.Human:
                transferId = 1;
                break;
            case UiMapEnum.Orc:
                transferId = 2;
                break;
            case UiMapEnum.Snow:
                transferId = 3001;
                break;
            case UiMapEnum.Desert:
                transferId = 4001;
                break;
            case UiMapEnum.FogForest:
                transferId = 5001;
                break;
            case UiMapEnum.MoonLight:
                transferId = 6001;
                break;
            case UiMapEnum.BattleField:
                transferId = 7001;
                break;
            case UiMapEnum.Cemetery:
                transferId = 8001;
                break;
            case UiMapEnum.KaisaCity:
                transferId = 9001;
                break;
            case UiMapEnum.Deadzone:
                transferId = 10001;
                break;
        }
        // Already being on the target map shows the Main1014 language tip and sends nothing.
        if (GetCurrentUiMap() == uiMapEnum)
        {
            ErrorDialog.ShowTips(ResMan.Instance.LoadCSV_Language("Main1014", false, false));
            return;
        }
        // Ids 1 and 2 (Human and Orc) also turn off UI_Main.canShowAutoPlay.
        if (transferId == 1 || transferId == 2)
        {
            UI_Main.canShowAutoPlay = false;
        }
        // Same message code and payload as TrasferScence, but the transfer state is not set here.
        // TryFlyToTargetCityThenDoSomeThing sets it after calling.
        int code = 519;
        CS_Scene_Transfer csdata = new CS_Scene_Transfer();
        csdata.transferId = transferId;
        Session.Send((short)code, csdata);
    }

    /// <summary>
    /// 1.尝试飞向目标主城
    /// 2.成功传送到目标主城(完全加载)时尝试执行指定回调
    /// </summary>
    /// <param name="targetCamp">目标阵营，0人族，1兽族</param>
    /// <param name="callback">执行回调（有返回）</param>
    public void TryFlyToTargetCityThenDoSomeThing(int targetCamp,Action callback)
    {
        // targetCamp 0 means Human and any other value Orc. When the player is already on that
        // map, the callback runs at once and nothing is sent. Otherwise the callback, even a null
        // one, replaces the pending one.
        UiMapEnum uiMapEnum = targetCamp == 0 ? UiMapEnum.Human : UiMapEnum.Orc;
        var systemTransfer = ClientSystem.Instance.GetSystem<System_MapTransfer>();
        if (systemTransfer.GetCurrentUiMap() != uiMapEnum)
        {
            _transferCallback = callback;
            MapTransfer(uiMapEnum);
            ClientDateBase.Instance().ScenceTransferStateScenceEnum = UI_Enum.ScenceTransferStateEnum.TransferScence;
        }
        else
        {
            if( callback != null)
            {
                callback();
            }
        }
    }

    //点击传送，玩家如果在对应的场景就不传送
    public static bool IsPlayerNotInNpcScence(int npcId)
    {
        // True when the NPC's scene differs from the current scene, or its part differs and is not
        // -1. For example, NPC scene 5 part -1 with the player in scene 5 part 2 gives false, so
        // no transfer is needed.
        C_ScenceNpcInfo csvShopNpcInfo = ResMan.Instance.LoadCSV_NpcInfo(npcId); 
        return csvShopNpcInfo.SceneId != ClientSystem.Instance.GetSystem<System_MapTransfer>().ScenceId || 
            (csvShopNpcInfo.ScenePartId != ClientSystem.Instance.GetSystem<System_MapTransfer>().PartId && csvShopNpcInfo.ScenePartId != -1);
    }

    /// <summary>
    /// Most map rules divide by half of these sizes. They start at 0, so ratios are infinite or NaN
    /// until InitCurrentMapRect runs.
    /// </summary>
    float width, height;
    /// <summary>
    /// 获取当前场景的大地图（世界地图）和小地图的长度和宽度
    /// </summary>
    /// <param name="_width"></param>
    /// <param name="_height"></param>
    public void InitCurrentMapRect(float _width, float _height)
    {
        width = _width;
        height = _height;
    }

    private Vector3 playerposition;
    /// <summary>
    /// Filled through the out parameters of GetRatio by the two anchored-position methods.
    /// </summary>
    float x;
    float y;
    /// <summary>
    /// 求人物相对于参照点的比例
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void GetRatio(out float x, out float y, bool arg)
    {
        // The map is read from the System_MapTransfer that ClientSystem returns. The chosen rule
        // turns the position into a ratio against a per-map reference point.
        switch (ClientSystem.Instance.GetSystem<System_MapTransfer>().GetCurrentUiMap())
        {
            case UiMapEnum.Human:
                {
                    HumanMap(arg, out x, out y);
                    break;
                }
            case UiMapEnum.Orc:
                {
                    OrcMap(arg, out x, out y);
                    break;
                }
            case UiMapEnum.Snow:
                {
                    SnowMap(out x, out y);
                    break;
                }
            case UiMapEnum.Desert:
                {
                    DesertMap(out x, out y);
                    break;
                }
            case UiMapEnum.FogForest:
                {
                    FogForestMap(out x, out y);
                    break;
                }
            case UiMapEnum.MoonLight:
                {
                    MoonLightMap(out x, out y);
                    break;
                }
            case UiMapEnum.BattleField:
                {
                    BattleFieldMap(out x, out y);
                    break;
                }
            case UiMapEnum.Cemetery:
                {
                    CemeteryMap(out x, out y);
                    break;
                }
            case UiMapEnum.KaisaCity:
                {
                    KaisaCityMap(out x, out y);
                    break;
                }
            case UiMapEnum.Deadzone:
                {
                    DeadZoneMap(out x, out y);
                    break;
                }
            default:
                // Unknown maps use the raw position, so x 50 with width 200 gives a ratio of 0.5.
                playerposition = Session.Self.transform.position;
                x = playerposition.x / (width / 2);
                y = playerposition.z / (height / 2);
                break;
        }
    }
    /// <summary>
    /// 世界地图中，玩家标记位置
    /// </summary>
    public Vector2 GetWorldMapAnchoredPostion()
    {
        // A ratio of 1 lands 314 units from the anchor horizontally (628 / 2) and 225 vertically,
        // so a ratio of 0.5 gives x 157.
        ClientSystem.Instance.GetSystem<System_MapTransfer>().GetRatio(out x, out y, true);
        return new Vector2(x * 628 / 2, y * 450 / 2);
    }
    /// <summary>
    /// 小地图中，玩家标记位置
    /// </summary>
    public Vector2 GetMiNiMapAnchoredPosition()
    {
        ClientSystem.Instance.GetSystem<System_MapTransfer>().GetRatio(out x, out y, false);
        // Scales by 187 and 133 then halves, so a ratio of 0.5 gives x 46.75.
        return (new Vector2(x * 187, y * 133)) * 0.5f;
    }

    private Quaternion rotationHumanMap = Quaternion.Euler(0, -45f, 0);
    /// <summary>
    /// 人族地图小地图的显示规则
    /// </summary>
    private void HumanMap(bool arg, out float x, out float y)
    {
        // Rotates the position by -45 degrees about the Y axis before scaling. On the world map
        // (arg true), a y below 0.2 is lowered by 0.2, so 0.1 becomes -0.1.
        playerposition = rotationHumanMap * Session.Self.transform.position;
        x = playerposition.x / (width / 2.0f);
        y = playerposition.z / (height / 2.0f);
        if (arg)
        {
            if (y < 0.2)
            {
                y = y - 0.2f;
            }
        }
    }
    private Quaternion rotationOrcMap = Quaternion.Euler(0, 45f, 0);
    /// <summary>
    /// 兽族地图小地图的显示规则
    /// </summary>
    private void OrcMap(bool arg, out float x, out float y)
    {
        // Moves the reference point to (118, 0, 123) and rotates by 45 degrees. On the world map,
        // a positive y is raised by 0.1.
        playerposition = rotationOrcMap * (Session.Self.transform.position - new Vector3(118f, 0f, 123f));
        x = playerposition.x / (width / 2.0f);
        y = playerposition.z / (height / 2.0f);
        if (arg)
        {
            if (y > 0)
            {
                y = y + 0.1f;
            }
        }
    }

    /// <summary>
    /// 雪地世界地图小地图的显示规则,纯手动调位置
    /// </summary>
    private void SnowMap(out float x, out float y)
    {
        // Uses fixed divisors instead of width and height, so InitCurrentMapRect does not affect
        // this map.
        playerposition = Session.Self.transform.position - new Vector3(229, 0, 123);
        x = playerposition.x / 76.5f;
        y = playerposition.z / 50f;
    }

    /// <summary>
    /// 黑沙地图小地图的显示规则
    /// </summary>
    private void DesertMap(out float x, out float y)
    {
        playerposition = Session.Self.transform.position - new Vector3(70, 0, 45);
        // Positions left of x 70 are shifted right by 13 before scaling, so x 60 gives -10 + 13 =
        // 3.
        if (Session.Self.transform.position.x < 70)
        {
            playerposition = playerposition + new Vector3(13, 0f, 0f);
        }

        x = playerposition.x / (width / 2.0f);
        y = playerposition.z / (height / 2.0f);
    }

    /// <summary>
    /// 迷雾森林地图小地图的显示规则
    /// </summary>
    private void FogForestMap(out float x, out float y)
    {
        // Only the offset differs from the default rule; scaling uses half the width and height.
        playerposition = Session.Self.transform.position - new Vector3(77.8f, 0, 79.5f);
        x = playerposition.x / (width / 2.0f);
        y = playerposition.z / (height / 2.0f);
    }

    /// <summary>
    /// 月夜海湾地图小地图的显示规则
    /// </summary>
    private void MoonLightMap(out float x, out float y)
    {
        playerposition = Session.Self.transform.position - new Vector3(105, 0, 120);
        x = playerposition.x / (width / 2.0f);
        y = playerposition.z / (height / 2.0f);
    }

    /// <summary>
    /// 战场地图小地图的显示规则
    /// </summary>
    private void BattleFieldMap(out float x, out float y)
    {
        playerposition = Session.Self.transform.position - new Vector3(-78, 0, -105);
        x = playerposition.x / (height / 2.0f);
        y = playerposition.z / (height / 2.0f);
    }

    /// <summary>
    /// 灰烬墓地地图小地图的显示规则
    /// </summary>
    private void CemeteryMap(out float x, out float y)
    {
        playerposition = Session.Self.transform.position;
        // x uses a fixed divisor of 77.5 and y uses half the height, with no offset.
        x = playerposition.x / 77.5f;
        y = playerposition.z / (height / 2.0f);
    }

    /// <summary>
    /// 凯萨皇城地图小地图的显示规则
    /// </summary>
    private void KaisaCityMap(out float x, out float y)
    {
        playerposition = Session.Self.transform.position - new Vector3(10, 0, 60);
        x = playerposition.x / (width / 2f);
        y = playerposition.z / (height / 2f);
    }

    /// <summary>
    /// DeadZoneMap小地图的显示规则
    /// </summary>
    private void DeadZoneMap(out float x, out float y)
    {
        // Subtracting (-30, 0, 10) moves x right by 30 and z down by 10 before scaling.
        playerposition = Session.Self.transform.position - new Vector3(-30, 0, 10);
        x = playerposition.x / (width / 2f);
        y = playerposition.z / (height / 2f);
    }

    /// <summary>
    /// Clears nothing, so the pending callback, cached scene names and map sizes survive a reset.
    /// </summary>
    public void ResetSystem()
    {
        
    }
}
