/*
 * Holds the main six-slot hero formation, which is filled from the server, and a separate six-slot
 * formation for the secret field that the client builds. Client edits to the main formation bump a
 * save counter. A server confirmation copies that counter into a confirmed counter and notifies
 * observers, and correctDate resends the main formation when the two differ. The list of hero ids
 * on the main formation is rebuilt after each change for quick membership checks.
 */
using System;
using System.Collections.Generic;
using Msg;
using ProtoBuf;
using UI_Interface;
using UnityEngine;

namespace DataBaseSpace
{
    public class TeamData : ITeamArrarySubject
    {
        private bool isInit = false;

        /// <summary>
        /// Null until a type 1 formation arrives from the server; slots are indexed 0-5 and empty
        /// slots are null.
        /// </summary>
        public C_HeroInFo[] instanceArrarys;
        private C_HeroInFo[] _secretFieldFormation = new C_HeroInFo[6];

        private List<int> onFormationList = new List<int>();
        private IList<ITeamArraryObserver> infoObservers = new List<ITeamArraryObserver>();

        /// <summary>
        /// Counts main-formation edits; confirmID holds its value from the last server
        /// confirmation.
        /// </summary>
        private int saveID;
        private int confirmID;

        public TeamData()
        {
        }

        public void correctDate()
        {
            if (confirmID != saveID)
            {
                SendFormationInfoToSever(false);
            }
        }
        /// <summary>
        /// 发包给服务器 同步数据
        /// </summary>
        public void SendFormationInfoToSever(bool isSecretField)
        {
            // Sends every slot, with the slot index as key and -1 for empty slots. Type 3 is sent
            // for the secret field and 1 otherwise. The arrays are read from the TeamData held by
            // ClientDateBase, not necessarily from this object.
            int filedType = -1;
            C_HeroInFo[] formation = null;

            if (isSecretField)
            {
                filedType = 3;
                formation = ClientDateBase.Instance().TeamData._secretFieldFormation;
            }
            else
            {
                filedType = 1;
                formation = ClientDateBase.Instance().TeamData.instanceArrarys;
            }


            CS_SetFormation data = new CS_SetFormation();
            data.info = new FormationInfo();
            data.info.formationType = filedType;

            for (int i = 0; i < formation.Length; i++)
            {
                IntMap pos = new IntMap();
                if (formation[i] != null)
                {
                    pos.key = i;
                    pos.value = formation[i].Id;
                    data.info.formation.Add(pos);
                }
                else
                {
                    pos.key = i;
                    pos.value = -1;
                    data.info.formation.Add(pos);
                }
            }
            Session.Send(MsgCode.CS_SET_FORMATION, data);

        }

        /// <summary>
        /// 服务器初始化阵容数据
        /// </summary>
        public void InitFormationInfoBySever(List<FormationInfo> data)
        {
            // Only type 1 entries change local state; after this, GetTeamArrary__HeroList returns
            // heroes.
            for (int i = 0; i < data.Count; i++)
            {
                UpdateFormation(data[i]);
            }

            isInit = true;
        }

        /// <summary>
        /// 服务器确认阵容数据
        /// </summary>
        public void ConfiromFormationInfoBySever(SC_SetFormation data)
        {
            // confirmID takes the current save count, so edits made after the request but before
            // this reply also count as confirmed.
            UpdateFormation(data.info);
            NotifyInvoke();
            confirmID = saveID;
        }


        /// <summary>
        /// Secret-field edits change only that array. Main edits also refresh the hero id list and
        /// bump saveID. Nothing is sent here, and index must be 0-5.
        /// </summary>
        public void UpdateTeamInfoByClient(bool isSecretField, int index, C_HeroInFo info)
        {
            if (isSecretField)
            {
                _secretFieldFormation[index] = info;
            }
            else
            {
                instanceArrarys[index] = info;
                UpdateOnFormationheroList();
                saveID++;
            }

        }


        /// <summary>
        /// Replaces the main array with a new one, so slots missing from the message become empty;
        /// keys must be 0-5.
        /// </summary>
        private void UpdateFormation(FormationInfo info)
        {
            if (info.formationType == 1)
            {   
                instanceArrarys = new C_HeroInFo[6];
                for (int i = 0; i < info.formation.Count; i++)
                {
                    instanceArrarys[info.formation[i].key] =
                        ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(info.formation[i].value);
                }

                UpdateOnFormationheroList();

            }

        }


        private void UpdateOnFormationheroList()
        {
            onFormationList.Clear();

            for (int i = 0; i < instanceArrarys.Length; i++)
            {
                if (instanceArrarys[i] != null)
                {
                    onFormationList.Add(instanceArrarys[i].Id);
                }
            }
        }

        public bool isHeroOnFormation(int heroid)
        {
            return onFormationList.Contains(heroid);
        }


        /// <summary>
        /// 根据阵容Id获取队伍列表
        /// </summary>
        public List<C_HeroInFo> GetTeamArrary__HeroList(bool includeNullPos = false, bool isSecretFiledFormation = false)
        {
            // Returns heroes from the full hero dictionary by id, in slot order, and an empty list
            // until the server init. With includeNullPos, empty slots appear as null so positions
            // match slots. A hero missing from the dictionary is logged and skipped, which shifts
            // later positions.
            List<C_HeroInFo> t = new List<C_HeroInFo>();

            C_HeroInFo[] searchList = !isSecretFiledFormation ? instanceArrarys : _secretFieldFormation;
            if (isInit)
            {
                for (int i = 0; i < searchList.Length; i++)
                {
                    if (searchList[i] != null)
                    {
                        C_HeroInFo temp = null;
                        if (ClientDateBase.Instance().HeroData.ALLHeroInfoDictionary.TryGetValue(searchList[i].Id,
                            out temp))
                            t.Add(temp);
                        else
                            Debug.LogError("数据异常");
                    }
                    else if (includeNullPos)
                    {
                        t.Add(null);
                    }
                }
            }

            return t;
        }

        public void ClearSecretFiledFormationData()
        {
            _secretFieldFormation = new C_HeroInFo[6];
        }

        /// <summary>
        /// Rebuilds data as six slots from the secret table. Owned heroes with HP 0 or less are
        /// marked dead and removed from the secret formation. A slot holding the player's own dead
        /// hero stays empty, and other slots get the hero's CSV info by id. Without isRefresh, the
        /// hero data's on-formation state is cleared first.
        /// </summary>
        public void FliterDataWhenOnSecretField(ref C_HeroInFo[] data, bool isRefresh)
        {
            data = new C_HeroInFo[6];

            SecretHeroInfo[] info = ClientDateBase.Instance().SecretTable.GetOurHeroList();

            //服务器的发放出来的数据 ，从0-6 其中会有空置的位置NULL
            if (!isRefresh)
            {
                ClientDateBase.Instance().HeroData.ClearnHeroOnFormationData();
            }

            List<C_HeroInFo> heroList = ClientDateBase.Instance().HeroData.HasOwnedHeroInfoList;
            for (int i = 0; i < heroList.Count; i++)
            {
                C_HeroInFo localData = heroList[i];
                int hp = ClientDateBase.Instance().SecretTable.GetMyHeroHp(heroList[i].Id);
                if (hp <= 0)
                {
                    KickDeadHeroFromSecretFieldFormation(localData.Id);
                    localData.IsDead = true;
                }
            }

            for (int i = 0; i < info.Length; i++)
            {
                if (info[i] != null)
                {
                    if (info[i].playerId == ClientDateBase.Instance().PlayerInfoData.PlayerID)
                    {
                        C_HeroInFo tempHeroData = ClientDateBase.Instance().HeroData.GetHeroInfoFromHeroID(info[i].id);
                        if (tempHeroData.IsDead)
                        {
                            data[i] = null;
                            continue;
                        }
                    }
                }

                data[i] = info[i] != null ? SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo((info[i]).id) : null;
            }
        }

        private void KickDeadHeroFromSecretFieldFormation(int heroid)
        {
            for (int i = 0; i < _secretFieldFormation.Length; i++)
            {
                if (_secretFieldFormation[i] != null && _secretFieldFormation[i].Id == heroid)
                {
                    _secretFieldFormation[i] = null;
                }
            }
        }

        #region SubjectMethod

        public IList<ITeamArraryObserver> InfoObservers
        {
            get { return infoObservers; }
            set { infoObservers = value; }
        }

        /// <summary>
        /// Ignores null and observers that were already added.
        /// </summary>
        public void Add(ITeamArraryObserver ITeamArraryObserver)
        {
            if (ITeamArraryObserver == null || InfoObservers.Contains(ITeamArraryObserver))
            {
                return;
            }
            else
            {
                InfoObservers.Add(ITeamArraryObserver);
            }
        }

        public void Remove(ITeamArraryObserver ITeamArraryObserver)
        {
            // Does nothing for null or unknown observers.
            if (InfoObservers.Contains(ITeamArraryObserver) && ITeamArraryObserver != null)
            {
                InfoObservers.Remove(ITeamArraryObserver);
            }
        }

        /// <summary>
        /// Calls observers in the order they were added.
        /// </summary>
        public void NotifyInvoke()
        {
            for (int i = 0; i < infoObservers.Count; i++)
            {
                infoObservers[i].Invoke();
            }
        }

        #endregion
    }
}
