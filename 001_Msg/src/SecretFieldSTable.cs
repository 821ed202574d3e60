/*
 * Holds the client's secret-field state: the use count, monster info for each event point, up to
 * three team formations, a six-slot merged hero array, and the local player's hero HP. Server
 * messages arrive through the On* methods. Formation messages write slots through
 * updateFormationInfo, then generateOurHeroList rebuilds the merged array, then
 * CustomEvent_FormationChange is dispatched. OnGetSecretInfo builds a point's monster list from
 * the event, fight map and monster tables, with HP from the server, stores it by event id and
 * dispatches CustomEvent_PointInfo. The getters read these structures, falling back to other
 * client data for VIP limits, hero HP and team names.
 */
using System.Collections.Generic;
using Msg;
using UI_struct;
using UnityEngine;

public class SecretFieldSTable: SVO
{
    //event
    public const int CustomEvent_PointInfo = 101;
    public const int CustomEvent_FormationChange = 102;//阵型变化

    private int secretUseCount;             //已经挑战秘境次数
    private Dictionary<int, SecretPointInfo> pointInfoDict = new Dictionary<int, SecretPointInfo>();

    /// <summary>
    /// One slot per team formation, indexed by the message's pos; a pos outside 0..2 throws.
    /// </summary>
    private SecretFormationInfo[] mSecretFormList = new SecretFormationInfo[3];
    //阵型中的怪物链表
    private SecretHeroInfo[] mSecretFormHeroList = new SecretHeroInfo[6];
    /// <summary>
    /// Only the local player's heroes are recorded; GetMyHeroHp falls back to hero data for the
    /// rest.
    /// </summary>
    private  Dictionary<int,int>  mMyHeroHpDict = new Dictionary<int, int>();//当前阵型中英雄的血量
    public void SetSystemData(SC_SystemState data)
    {
        secretUseCount = data.secretUseCount;
    }

    /// <summary>
    /// 获取已开启次数
    /// </summary>
    /// <returns></returns>
    public int GetSecretUseCount()
    {
        return secretUseCount;
    }

    /// <summary>
    /// 获取最大开启次数
    /// </summary>
    /// <returns></returns>
    public int GetSecretMaxCount()
    {
        // The VIP level's SecretArea value is the maximum use count.
        int vipLv = ClientDateBase.Instance()._VipData.VipLv;//当前vip等级
        VipLevelCTable vipLevelCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<VipLevelCTable>();
        VipLevelCVO vipLevelCVO = vipLevelCTable.Get(vipLv);
        return vipLevelCVO.SecretArea;
    }

    /// <summary>
    /// 进入秘境返回
    /// </summary>
    /// <param name="enterMsg"></param>
    public void OnSecretEnter(S_SecretEnter enterMsg)
    {
        // HP and formations are reset here, while the merged hero array and point info keep their
        // old contents until the next messages.
        secretUseCount = enterMsg.secretUseCount;
        //清空英雄血量
        mMyHeroHpDict.Clear();
        //清空阵型
        for (int i = 0; i < mSecretFormList.Length;i++ )
        {
            mSecretFormList[i] = null;
        }
        //清空ClientDateBase.Instance().TeamData.SecretFieldformationData
        ClientDateBase.Instance().TeamData.ClearSecretFiledFormationData();
    }

    /// <summary>
    /// 获取到阵型信息
    /// </summary>
    /// <param name="msg"></param>
    public void OnGetSecretFormationInfo(S_SecretFormationInfo msg)
    {
        //首先清空mSecretFormList
        for (int i = 0; i < mSecretFormList.Length;i++ )
        {
            // A full message replaces every formation, and slots it does not mention stay null.
            mSecretFormList[i] = null;
        }
        for (int i = 0; i < msg.info.Count;i++ )
        {
            Msg.SecretFormationInfo formmsg = msg.info[i];
            int formIndex = formmsg.pos;
            updateFormationInfo(formmsg, formIndex);
        }
        // The merged array is rebuilt after all slots are written, so it reflects the whole
        // message.
        generateOurHeroList();
        DispatchEvent(CustomEvent_FormationChange, null);
    }

    /// <summary>
    /// 更新我方英雄血量
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="heroHp"></param>
    private void UpdateMyHeroHp(int heroId,int heroHp)
    {
        mMyHeroHpDict[heroId] = heroHp;
    }

    /// <summary>
    /// 阵型发生了变化
    /// </summary>
    /// <param name="msg"></param>
    public void OnGetSecretFormationChange(S_SecretFormationChange msg)
    {
        // Only the slot named by the message changes; the others keep their data.
        int index = msg.info.pos;
        updateFormationInfo(msg.info, index);
        generateOurHeroList();
        DispatchEvent(CustomEvent_FormationChange, null);
    }

    /// <summary>
    /// 获取事件信息
    /// </summary>
    /// <param name="eventInfo"></param>
    public void OnGetSecretInfo(SC_SecretEventInfo eventInfo)
    {
        //处理原则是 获取完信息之后，先生成怪物链表；

        SecretPointInfo pointInfo = new SecretPointInfo();
        pointInfo.eventId = eventInfo.eventId;
        EventCTable eventCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<EventCTable>();
        FightMapCTable fightMapCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<FightMapCTable>();
        MonsterCTable monsterCTable = SingletonGeneric<LoaderManager>.Instance.GetTable<MonsterCTable>();
        EventCVO eventCVO = eventCTable.Get(pointInfo.eventId);
        // The event's incidentID is used as the fight map id.
        int fightMapId = eventCVO.incidentID;

        FightMapCVO fightmapCVO = fightMapCTable.Get(fightMapId);

        // Grid keys are 1-based positions, so key 1 fills slot 0; a key outside 1..6 throws.
        pointInfo.monsterList = new SecretHeroInfo[6];

        for (int i = 0; i < fightmapCVO.monstergrid.Count; i++)
        {
            Map map = fightmapCVO.monstergrid[i];
            int index = map.Key-1;
            int monsterId = fightmapCVO.monstergrid[i].Value;
            MonsterCVO monsterCVO = monsterCTable.Get(monsterId);
            SecretHeroInfo heroInfo = new SecretHeroInfo();
            heroInfo.id = monsterId;
            int monsterHp = monsterCVO.Hp;
            // A server entry for the monster id replaces the table HP, and the last match wins.
            // Example: grid cells (2, 1001) and (5, 1001) with server 1001 → 300 give slots 1 and
            // 4 an HP of 300.
            for (int j = 0; j < eventInfo.monsterHp.Count;j++ )
            {
                if(eventInfo.monsterHp[j].key == monsterId)
                {
                    monsterHp = eventInfo.monsterHp[j].value;
                }
            }
            heroInfo.hp = monsterHp;
            // Max HP always comes from the monster table, never from the server.
            heroInfo.maxhp = monsterCVO.Hp;
            pointInfo.monsterList[index] = heroInfo;
        }
        pointInfo.monsterFightForce = eventCVO.FightValue;
        // A repeated event id replaces the earlier point info.
        if (pointInfoDict.ContainsKey(pointInfo.eventId))
        {
            pointInfoDict[pointInfo.eventId] = pointInfo;
        }
        else
        {
            pointInfoDict.Add(pointInfo.eventId,pointInfo);
        }
       
        DispatchEvent(CustomEvent_PointInfo, null);
    }

    /// <summary>
    /// 更新某一列阵型
    /// </summary>
    /// <param name="formmsg"></param>
    /// <param name="index"></param>
    private void updateFormationInfo(Msg.SecretFormationInfo formmsg,int index)
    {
        // A null message or a negative roleId empties the slot.
        if (formmsg == null || formmsg.roleId < 0)
        {
            mSecretFormList[index] = null;
            return;
        }
        SecretFormationInfo info = mSecretFormList[index];
        // Needs SceneSTable's SelfVO to be set; it decides whether HP is recorded.
        bool isMine = formmsg.roleId == SceneSTable.Instance.SelfVO.playerId;
        if (info == null)
        {
            info = new SecretFormationInfo();
            mSecretFormList[index] = info;
        }
        info.playerId = formmsg.roleId;
        info.pos = formmsg.pos;
        // A new array is made on every update, so the reuse check below always finds null and
        // makes fresh hero objects; with no heroes the list is null.
        info.secretHeroList = formmsg.heroInfo.Count > 0 ? new SecretHeroInfo[formmsg.heroInfo.Count] : null;
        info.isAllHeroDead = formmsg.demise;
        for (int i = 0; i < formmsg.heroInfo.Count; i++)
        {
            Msg.SecretHeroInfo heroMsg = formmsg.heroInfo[i];
            // HP is recorded before the null check and includes dead heroes with HP of 0 or less.
            if (isMine)
            {
                UpdateMyHeroHp(heroMsg.heroId, heroMsg.heroHp);
            }
            if (heroMsg != null)
            {
                // Dead heroes leave a null slot, so they drop out of the merged array and the
                // fight value.
                if (heroMsg.heroHp <= 0)
                {
                    info.secretHeroList[i] = null;
                }
                else
                {
                    //这里需要处理的是，后端传递过来的hp为-1表示这个人已死
                    //此时 前面的血量估计会被覆盖；
                    SecretHeroInfo heroInfo = info.secretHeroList[i];
                    if (heroInfo == null)
                    {
                        heroInfo = new SecretHeroInfo();
                        info.secretHeroList[i] = heroInfo;
                    }
                    heroInfo.fightValue = heroMsg.capacity;
                    heroInfo.id = heroMsg.heroId;
                    heroInfo.maxhp = heroMsg.heroMaxHp;
                    heroInfo.hp = heroMsg.heroHp;
                    heroInfo.pos = heroMsg.pos;
                    heroInfo.playerId = formmsg.roleId;
                }
            }
            else
            {
                info.secretHeroList[i] = null;
            }
        }

    }

    public SecretPointInfo GetPointInfo(int eventId)
    {
        if (pointInfoDict.ContainsKey(eventId))
        {
            return pointInfoDict[eventId];
        }
        return null;
    }

    /// <summary>
    /// 获取我方英雄
    /// </summary>
    /// <returns></returns>
    public SecretHeroInfo[] GetOurHeroList()
    {
        return mSecretFormHeroList;
    }

    public int GetOurHeroCount()
    {
        int count=0;
        for(int i=0;i<mSecretFormHeroList.Length;i++)
        {
            if (mSecretFormHeroList[i] != null)
            {
                count++;
            }
        }
        return count; 
    }

    /// <summary>
    /// 生成我的英雄阵型
    /// </summary>
    private void generateOurHeroList()
    {
        bool isInTeam = ClientDateBase.Instance()._GroupData.IsInTeam;
        //清空
        for(int i=0;i<6;i++)
        {
            mSecretFormHeroList[i] = null;
        }
        // Every live hero from the three formations goes to the slot at its pos, which must be
        // 0..5; later formations overwrite earlier ones. Example: heroes at pos 2 in formations 0
        // and 1 leave the formation 1 hero in slot 2.
        for (int i = 0; i < 3;i++ )
        {
            SecretFormationInfo info = mSecretFormList != null && mSecretFormList.Length > i ?
                mSecretFormList[i] : null;
            SecretHeroInfo[] heroList = info == null ? null : info.secretHeroList;
            for (int j = 0; j < 6; j++)
            {
                SecretHeroInfo heroInfo = heroList == null || heroList.Length <= j ? null : heroList[j];
                if (heroInfo != null)
                {
                    mSecretFormHeroList[heroInfo.pos] = heroInfo;
                }
            }
        }
    }

    /// <summary>
    /// 获取我所在的位置
    /// </summary>
    /// <returns></returns>
    public int GetMyTeamPos()
    {
        // Returns the index of the formation whose playerId matches the local player, or -1 if
        // there is none.
        int myId = ClientDateBase.Instance().SceneTable.SelfVO.playerId;
        int teamPos = -1;
        for (int i = 0; i < 3; i++)
        {
            SecretFormationInfo info = mSecretFormList != null && mSecretFormList.Length > i ?
                mSecretFormList[i] : null;
            if (info != null && info.playerId == myId)
            {
                teamPos = i;
                break;
            }
        }
        return teamPos;
    }

    /// <summary>
    /// 获取我方总战力
    /// </summary>
    /// <returns></returns>
    public int GetOurFightValue()
    {
        // Adds up fightValue for live heroes across all formations; empty slots add nothing.
        int fightValue = 0;
        if (mSecretFormList != null)
        {
            for (int i = 0; i < mSecretFormList.Length; i++)
            {
                SecretFormationInfo info = mSecretFormList[i];
                if (info == null)
                    continue;
                SecretHeroInfo[] heroList = info.secretHeroList;
                if (heroList == null)
                    continue;
                for (int j = 0; j < heroList.Length; j++)
                {
                    SecretHeroInfo heroInfo = heroList[j];
                    if (heroInfo != null)
                    {
                        fightValue += heroInfo.fightValue;
                    }
                }

            }
        }
        return fightValue;
    }

    /// <summary>
    /// 获取阵型
    /// </summary>
    /// <returns></returns>
    public SecretFormationInfo[] GetOurFormation()
    {
        // Returns the internal array, so callers share the live state.
        return mSecretFormList;
    }

    /// <summary>
    /// Recorded secret-field HP comes first; otherwise the hero's base Hp is cast to int.
    /// </summary>
    public int GetMyHeroHp(int heroId)
    {
        //在mMyHeroHpDict中查找是否有记录
        if (mMyHeroHpDict.ContainsKey(heroId))
        {
            return mMyHeroHpDict[heroId];
        }
        //否则直接从HeroData 中查找
        C_HeroInFo vo = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(heroId);
        return (int)vo.Hp;
    }

    public string GetTeamPlayerName(int index)
    {
        // Returns the name at that position in the team list, or null past its end.
        Team_GroupInfo info = ClientDateBase.Instance()._GroupData.GetMyTeam();
        if (info.TeamGroupInfoList.Count > index)
        {
            Personal_GroupInfo personalInfo = info.TeamGroupInfoList[index];
            return personalInfo.Name;
        }
        return null;
    }

}

/// <summary>
/// Monster line-up for one event point: six position slots plus the event's listed fight value.
/// </summary>
public class SecretPointInfo
{
    public int eventId;
    public SecretHeroInfo[] monsterList;
    public int monsterFightForce;
}

/// <summary>
/// One hero or monster; hp is the current value and maxhp the cap.
/// </summary>
public class SecretHeroInfo
{
    public int id;
    public int hp;
    public int maxhp;
    public int fightValue;
    public int pos;//在阵型列表中的位置
    public int playerId;//表示哪个小队的
}

/// <summary>
/// One team member's formation: owner id, slot position, heroes, and a flag set when all of them
/// are dead.
/// </summary>
public class SecretFormationInfo
{
    public int playerId;
    public int pos;
    public SecretHeroInfo[] secretHeroList;
    public bool isAllHeroDead;//是否全员英雄都是死亡
}
