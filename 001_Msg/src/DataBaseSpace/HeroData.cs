/*
 * Keeps the client's hero records: the heroes the player owns, a lookup of every hero built from
 * table entries merged with owned ones, and derived values for the UI. On login, server heroes are
 * converted and stored first, and the hero table then fills in every id still missing, so owned
 * data wins in the lookup. Later server pushes either upsert a whole hero or patch one field
 * (level, quality, skill, experience, equipment) on the owned entry with the matching id. Several
 * query methods return shared list fields that are cleared on each call, so a caller's earlier
 * result changes when the method runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Msg;
using UI_Enum;
using UI_Interface;
using UI_struct;
using UnityEngine;

namespace DataBaseSpace
{
    /// <summary>
    /// Also reports to the promotion system, under UI_Hero, whether any owned hero can be promoted.
    /// </summary>
    public class HeroData : IUiSystemPromoteObserver
    {
        /// <summary>
        /// Owned heroes, one entry per Id as kept by AddHeroInfo; RemoveHero takes entries out of
        /// this list only.
        /// </summary>
        private readonly List<C_HeroInFo> _hasOwnedHeroInfoList = new List<C_HeroInFo>();

        /// <summary>
        /// Scratch total, rebuilt from zero on every read of InstancePower.
        /// </summary>
        private int instancePower;

        /// <summary>
        /// Every known hero by Id: table heroes plus owned ones, with owned data replacing the
        /// table entry. Removed heroes stay here after Reset.
        /// </summary>
        public Dictionary<int, C_HeroInFo> ALLHeroInfoDictionary = new Dictionary<int, C_HeroInFo>();
        public Queue<UI_Hero_HeroEquipItem> OpenEquipQueue = new Queue<UI_Hero_HeroEquipItem>();


        /// <summary>
        /// Reused result buffers: GetHeroListByHeroJobType returns uiHerotempInfoList, and
        /// GetRandomHeroIDList__UILadderMatch keeps picked indexes in teampList and returns
        /// targetList.
        /// </summary>
        private List<C_HeroInFo> uiHerotempInfoList = new List<C_HeroInFo>();
        private List<int> teampList = new List<int>();
        private List<C_HeroInFo> targetList = new List<C_HeroInFo>();

        public HeroData()
        {
        }

        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_Hero;
        }

        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            // True as soon as the hero controller accepts one owned hero; false for an empty list.
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (ClientControllerCenter.Instance().ClientControllerHero
                    .JudgeCanPromote_Hero(_hasOwnedHeroInfoList[i])) return true;

            return false;
        } 

        

        //已拥有的英雄列表

        public List<C_HeroInFo> HasOwnedHeroInfoList
        {
            get { return _hasOwnedHeroInfoList; }
        }

        //副本战力
        public int InstancePower
        {
            get
            {
                instancePower = 0;
                // Sums HeroPower over the team's instance slots and skips empty ones; e.g. slots
                // holding 100, null and 250 give 350.
                for (var i = 0; i < ClientDateBase.Instance().TeamData.instanceArrarys.Length; i++)
                    if (ClientDateBase.Instance().TeamData.instanceArrarys[i] != null)
                        instancePower += ClientDateBase.Instance().TeamData.instanceArrarys[i].HeroPower;
                return instancePower;
            }
        }

        /// <summary>
        /// Sets the formation slot index to 0 and clears the dead flag on every owned hero.
        /// </summary>
        public void ClearnHeroOnFormationData()
        {
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
            {
                _hasOwnedHeroInfoList[i].IsInTeamPositionArrary = 0;
                _hasOwnedHeroInfoList[i].IsDead = false;
            }
        }


        #region 请求服务器

        /// <summary>
        /// 第一次登陆初始化
        /// </summary>
        /// <param name="_list"></param>
        public void InitDataWhenLogin(List<HeroInfo> _list)
        {
            // Runs only while no hero is owned yet, so a second call with heroes already present
            // changes nothing.
            if (_hasOwnedHeroInfoList.Count <= 0)
            {
                // Owned heroes go in first so that the ContainsKey check in InitTheData keeps
                // their data instead of the table's.
                AddHeroInfo(_list);
                InitTheData();
            }
        }

        private void InitTheData()
        {
            var _compleListHeroInfoList = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>().GetAllHeroData();
            for (var i = 0; i < _compleListHeroInfoList.Count; i++)
            {
                // Ids already present, owned ones included, are skipped; the remaining table
                // heroes get every skill set to level 1 at its index before being added.
                if (ALLHeroInfoDictionary.ContainsKey(_compleListHeroInfoList[i].Id)) continue;

                //初始化技能信息
                for (var j = 0; j < _compleListHeroInfoList[i].SkillInfoList.Count; j++)
                    _compleListHeroInfoList[i].SkillInfoList[j].SetSkillUpInfo(1, j);
                ALLHeroInfoDictionary.Add(_compleListHeroInfoList[i].Id, _compleListHeroInfoList[i]);
            }
        }


        //从服务器推送addHerolist中获取英雄数据
        public void AddHeroInfo(List<HeroInfo> SeverList)
        {
            // Each entry goes through the single-hero overload, so repeated Ids in the list
            // replace one another and the last one wins.
            for (var i = 0; i < SeverList.Count; i++) AddHeroInfo(SeverList[i]);
        }

        //从服务器推送 S_HeroInfo中获取英雄消息
        public void AddHeroInfo(HeroInfo severinFo)
        {
            if (severinFo == null) return;
            // Builds a fresh client object; an existing owned entry is replaced by reference
            // rather than updated.
            var heroInfo = FilterHeroInfo(severinFo);

            var _isHaveRepeat = false;
            // Replaces the owned entry with the same Id in place, keeping its list position;
            // otherwise the hero is appended.
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == heroInfo.Id)
                {
                    _isHaveRepeat = true;
                    _hasOwnedHeroInfoList[i] = heroInfo;
                    break;
                }

            if (_isHaveRepeat == false)
            {
                _hasOwnedHeroInfoList.Add(heroInfo);
            }

            // Upserts the lookup so that it points at the same object as the owned list.
            if (!ALLHeroInfoDictionary.ContainsKey(heroInfo.Id))
                ALLHeroInfoDictionary.Add(heroInfo.Id, heroInfo);
            else
                ALLHeroInfoDictionary[heroInfo.Id] = heroInfo;
        }

        /// <summary>
        /// Drops the hero from the owned list and resets, but keeps, its lookup entry, so it still
        /// appears in the full hero list.
        /// </summary>
        public void RemoveHero(int heroId)
        {
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == heroId)
                {
                    _hasOwnedHeroInfoList.RemoveAt(i);
                    break;
                }

            if (ALLHeroInfoDictionary.ContainsKey(heroId))
                ALLHeroInfoDictionary[heroId].Reset();
        }

        /// <summary>
        /// Converts a server hero in order: base fields, skill levels taken from the server skill
        /// list at the same index, equipment, then rune positions. Expects the server to send at
        /// least as many skills as the client hero has.
        /// </summary>
        private C_HeroInFo FilterHeroInfo(HeroInfo _severHeroInfo)
        {
            var heroInfo = new C_HeroInFo();
            heroInfo.UpdateInfoFromSever(_severHeroInfo);
            for (var i = 0; i < heroInfo.SkillInfoList.Count; i++)
                heroInfo.SkillInfoList[i].SetSkillUpInfo(_severHeroInfo.skill[i].lv, i);
            heroInfo.UpdateHeroEquip(_severHeroInfo.equip);
            for (var i = 0; i < _severHeroInfo.rune.Count; i++)
                heroInfo.RunePostionDic.Add(_severHeroInfo.rune[i].key, _severHeroInfo.rune[i].value);

            return heroInfo;
        }

        /// <summary>
        /// 更新英雄经验和等级信息
        /// </summary>
        /// <param name="_baseInfos"></param>
        public void UpdataHeroInfo__ExpAndLevel(List<HeroBaseInfo> _baseInfos)
        {
            // Every owned hero is handed every entry, and choosing which entry applies is left to
            // UpdateHeroExp_Level; n entries and m heroes make n × m calls.
            for (var i = 0; i < _baseInfos.Count; i++)
                for (var j = 0; j < _hasOwnedHeroInfoList.Count; j++)
                    _hasOwnedHeroInfoList[j].UpdateHeroExp_Level(_baseInfos[i]);
        }

        /// <summary>
        /// 更新英雄品质信息
        /// </summary>
        /// <param name="data"></param>
        public void UpdataHeroInfo__HeroQuality(SC_HeroQuality data)
        {
            // Only the first owned hero with the matching Id is updated.
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == data.heroId)
                {
                    _hasOwnedHeroInfoList[i].UpdateHeroQulity(data.quality);
                    break;
                }
        }

        /// <summary>
        /// 更新英雄技能等级信息
        /// </summary>
        /// <param name="heroid"></param>
        /// <param name="skillindex"></param>
        /// <param name="skillLevel"></param>
        public void UpdataHeroInfo__HeroSkill( int heroid,int skillindex,int skillLevel)
        {
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == heroid)
                {
                    // A skill already at its max level ends the whole method, so the new level is
                    // not applied.
                    if (_hasOwnedHeroInfoList[i].SkillInfoList[skillindex].SkillLv ==
                        _hasOwnedHeroInfoList[i].SkillInfoList[skillindex].SkillMaxLv) return;
                    _hasOwnedHeroInfoList[i].SkillInfoList[skillindex].SetSkillUpInfo(skillLevel, skillindex);
                }
        }

        /// <summary>
        /// 更新英雄经验使用状态
        /// </summary>
        /// <param name="data"></param>
        public void UpdataHeroInfo__HeroExp(SC_HeroExp data)
        {
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == data.heroId)
                {
                    _hasOwnedHeroInfoList[i].UpdateHeroExp_UseItem(data);
                    break;
                }
        }

        /// <summary>
        /// 更新英雄装备信息
        /// </summary>
        /// <param name="data"></param>
        public void UpdataHeroInfo_HeroEquip(SC_EquipUpgrade data)
        {
            // Expects the hero to be owned and to hold data.equipId; the search stops at the first
            // hero with that Id.
            EquipInFo _infoData = null;
            int i;
            for (i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == data.heroId)
                {
                    _infoData = _hasOwnedHeroInfoList[i].GetEquipInfoByEquipId(data.equipId);
                    break;
                }
            // Reloads the equipment data for the new level, then rebuilds its two properties as
            // base value plus per-level strengthen value times StrengthenLv; e.g. base 50, step 5
            // and StrengthenLv 3 give 65.
            _infoData.InitCvo_Data(_infoData.Id, data.lv);
            var _fMap = _infoData.EquipPropertyMap[0];
            // When both properties share one key, the data is reset once and both values are
            // applied to that key; otherwise each key is reset and set separately.
            if (_fMap.Key == _infoData.EquipPropertyMap[1].Key)
            {
                _infoData.EquipData.ResetData();
                _infoData.EquipData.UpdataPeroperty(_infoData.EquipPropertyMap[0].Key,
                    _infoData.EquipPropertyMap[0].Value +
                    _infoData.EquipStrengthenPropertyValueList[0] * _infoData.StrengthenLv);
                _infoData.EquipData.UpdataPeroperty(_infoData.EquipPropertyMap[1].Key,
                    _infoData.EquipPropertyMap[1].Value +
                    _infoData.EquipStrengthenPropertyValueList[1] * _infoData.StrengthenLv);
            }
            else
            {
                _infoData.EquipData.ResetAndupdataPeroperty(_infoData.EquipPropertyMap[0].Key,
                    _infoData.EquipPropertyMap[0].Value +
                    _infoData.EquipStrengthenPropertyValueList[0] * _infoData.StrengthenLv);
                _infoData.EquipData.ResetAndupdataPeroperty(_infoData.EquipPropertyMap[1].Key,
                    _infoData.EquipPropertyMap[1].Value +
                    _infoData.EquipStrengthenPropertyValueList[1] * _infoData.StrengthenLv);
            }
        }

        #endregion 请求服务器

        #region UI请求数据

        public C_HeroInFo GetHeroInfoFromHeroID(int heroID)
        {
            // An empty lookup returns null without logging; an unknown id logs an error and
            // returns null.
            if (ALLHeroInfoDictionary.Count <= 0) return null;

            C_HeroInFo _temp = null;
            if (!ALLHeroInfoDictionary.TryGetValue(heroID, out _temp))
            {
                Logger.LogError(string.Format("英雄ID {0} 在数据库中不存在 ", heroID));
                return null;
            }
            return _temp;
        }

        public List<C_HeroInFo> GetHeroListByHeroJobType(int HeroJob)
        {
            uiHerotempInfoList.Clear();
            // Copies the dictionary values, so the result follows the dictionary's enumeration
            // order.
            var _tempIWantToShowHeroInfoList = new List<C_HeroInFo>(ALLHeroInfoDictionary.Values);

            // A job value of 5 returns every hero; any other value keeps only heroes whose HeroJob
            // equals it.
            if (HeroJob == 5)
            {
                for (var j = 0; j < _tempIWantToShowHeroInfoList.Count; j++)
                    uiHerotempInfoList.Add(_tempIWantToShowHeroInfoList[j]);

                return uiHerotempInfoList;
            }

            for (var i = 0; i < _tempIWantToShowHeroInfoList.Count; i++)
                if (_tempIWantToShowHeroInfoList[i].HeroJob == HeroJob)
                    uiHerotempInfoList.Add(_tempIWantToShowHeroInfoList[i]);
            return uiHerotempInfoList;
        }

        /// <summary>
        ///     傀儡的战斗力报名
        /// </summary>
        /// <param name="randomCount"></param>
        /// <returns></returns>
        public List<C_HeroInFo> GetRandomHeroIDList__UILadderMatch(int randomCount)
        {
            teampList.Clear();
            targetList.Clear();
            var _heroTotal = 0;
            // Picks randomCount distinct indexes in 0 to Count-1 (the int overload of Range
            // excludes its upper bound), drawing again while a pick repeats.
            for (_heroTotal = 0; _heroTotal < randomCount; _heroTotal++)
            {
                var _number = UnityEngine.Random.Range(0, ALLHeroInfoDictionary.Count);
                while (teampList.Exists(n => n == _number)) _number = UnityEngine.Random.Range(0, ALLHeroInfoDictionary.Count);
                teampList.Add(_number);
            }

            // Indexes are mapped onto the dictionary's values in enumeration order, so the result
            // holds randomCount distinct heroes.
            var _sourceList = new List<C_HeroInFo>(ALLHeroInfoDictionary.Values);
            int i;
            for (i = 0; i < teampList.Count; i++)
                targetList.Add(_sourceList[teampList[i]]);

            return targetList;
        }


        #endregion UI请求数据

        /// <summary>
        /// Scans the whole owned list; true if any entry has the Id.
        /// </summary>
        public bool HaveHero(int heroid)
        {
            var _ishave = false;
            for (var i = 0; i < _hasOwnedHeroInfoList.Count; i++)
                if (_hasOwnedHeroInfoList[i].Id == heroid) _ishave = true;
            return _ishave;
        }

        /// <summary>
        /// Refreshes each hero's CanPromote first, because the ordering below reads it.
        /// </summary>
        public void SortHeroList(ref List<C_HeroInFo> _tempHeroInfoList)
        {
            //计算是否达到英雄升级品质要求，也就是达到英雄是否可以突破的要求
            for (var i = 0; i < _tempHeroInfoList.Count; i++)
                _tempHeroInfoList[i].JudgeCanPromote();

            // Owned heroes come first: on formation, then promotable, then higher quality, star,
            // level and power.
            var classifyHaveHes = _tempHeroInfoList.Where(fo => fo.IsOwned)
                .OrderByDescending(fo => fo.IsOnFormation).ThenByDescending(fo => fo.CanPromote).
                ThenByDescending(fo => fo.HeroQulity).ThenByDescending(fo => fo.HeroStar)
                .ThenByDescending(fo => fo.HeroLv).ThenByDescending(fo => fo.HeroPower).ToList();

            // Unowned heroes follow, lowest quality first, then higher star, level and power.
            var classifyDoNotHas = _tempHeroInfoList.Where(fo => fo.IsOwned == false).OrderBy(fo => fo.HeroQulity)
                .ThenByDescending(fo => fo.HeroStar).ThenByDescending(fo => fo.HeroLv)
                .ThenByDescending(fo => fo.HeroPower).ToList();

            // The passed list is emptied and refilled in place, so the caller's own list ends up
            // in sorted order.
            _tempHeroInfoList.Clear();
            _tempHeroInfoList.AddRange(classifyHaveHes);
            _tempHeroInfoList.AddRange(classifyDoNotHas);
        }
    }
}
