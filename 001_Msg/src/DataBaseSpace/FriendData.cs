/*
 * Holds the client's friend state in four role lists (friends, blocked roles, pending applications
 * and candidates to add), filled and patched from server messages. UpdateFriendList rebuilds the
 * friend, block and apply lists from a full snapshot, marks the data initialised and dispatches
 * CustomEvent_ListChange. The other handlers patch single roles as add, accept, remove, block and
 * search replies arrive, and most of them end by re-sorting the touched list so online roles come
 * first. As a promote observer it raises the UI_Friend badge from the apply list once a snapshot
 * has arrived, and from originalCondition before that.
 */
using System.Collections.Generic;
using Foundation.Core;
using Msg;
using ProtoBuf;
using UI;
using UI_Enum;
using UI_Interface;
using UnityEngine;
using System;
using System.Linq;

namespace DataBaseSpace
{
    public class FriendData : SVO,IUiSystemPromoteObserver
    {
        /// <summary>
        /// Explicit interface implementation, so it is reached only through
        /// IUiSystemPromoteObserver and does not replace object.GetType on FriendData itself.
        /// </summary>
        UiPromoteTypeEnum IUiSystemPromoteObserver.GetType()
        {
            return UiPromoteTypeEnum.UI_Friend;
        }

        /// <summary>
        /// Badge rule: false while the friend function is locked; otherwise true when at least one
        /// application is waiting.
        /// </summary>
        bool IUiSystemPromoteObserver.JudgeCanPromote()
        {
            if (!FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Friend).Name, false)) {
                return false;
            }
            // Before the first snapshot ApplyFriendList is still empty, so the externally set
            // originalCondition decides instead.
            if (isInit) {
                return ApplyFriendList.Count > 0;
            }
            else {
                return originalCondition;
            }
        }
        private bool isInit;
        public bool IsInit { get { return isInit; } }

        /// <summary>
        /// Each list is replaced by a new sorted list on most changes, except CanAddFriendList,
        /// which UpdateData refills in place.
        /// </summary>
        private List<C_FriendInfo> MyFriendList = new List<C_FriendInfo>();
        private List<C_FriendInfo> CanAddFriendList = new List<C_FriendInfo>();
        private List<C_FriendInfo> BlockFriendList = new List<C_FriendInfo>();
        private List<C_FriendInfo> ApplyFriendList = new List<C_FriendInfo>();
        /// <summary>
        /// Event id raised only by UpdateFriendList, after a full rebuild.
        /// </summary>
        public const int CustomEvent_ListChange = 101;
        public int TotalFriendsNum { get { return MyFriendList.Count; } }
        public int TotalBlockNum { get { return BlockFriendList.Count; } }

        /// <summary>
        /// Full snapshot: clears the friend, block and apply lists and files each entry by Type;
        /// entries with any other type, such as NoRelation, are dropped. CanAddFriendList is left
        /// untouched.
        /// </summary>
        public void UpdateFriendList(SC_FriendInfo data)
        {
            MyFriendList.Clear();
            BlockFriendList.Clear();
            ApplyFriendList.Clear();
            for (int i = 0; i < data.info.Count; i++)
            {
                C_FriendInfo _data = new C_FriendInfo();
                _data.SetInfo(data.info[i]);
                if (_data.Type == Friend)
                {
                    MyFriendList.Add(_data);
                }
                else if (_data.Type == BlackRoom)
                {
                    BlockFriendList.Add(_data);
                }
                else if (_data.Type == Apply)
                {
                    ApplyFriendList.Add(_data);
                }
            }
            // OrderByDescending on a bool puts true (online) before false and keeps the server
            // order within each group.
            MyFriendList = MyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            BlockFriendList = BlockFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            ApplyFriendList = ApplyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            // Set before the dispatch so listeners already see IsInit true and JudgeCanPromote
            // switches to the list count.
            isInit = true;
            DispatchEvent(CustomEvent_ListChange, null);
        }
        /// <summary>
        /// 请求添加好友
        /// </summary>
        /// <param name="data"></param>
        public void ReQuester_GetFriendRequestCallback(S_AddFriendAffirm data)
        {
            for (int i = 0; i < ApplyFriendList.Count; i++)
            {
                if (ApplyFriendList[i].RoleId == data.info.roleId)
                {
                    ApplyFriendList.RemoveAt(i);
                }
            }
            // NoRelation returns here, so the role is not removed from CanAddFriendList in that
            // case.
            if (data.info.type == NoRelation)
            {
                return;
            }
            C_FriendInfo friendinfo = new C_FriendInfo();
            friendinfo.SetInfo(data.info);
            if (data.info.type == Friend)
            {
                if (!MyFriendList.Exists((info) => info.RoleId == friendinfo.RoleId))
                {
                    MyFriendList.Add(friendinfo);
                    MyFriendList = MyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
                    ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("FriendUI1022", false, false).Replace("%1", friendinfo.Name));
                }
            }
            else if (data.info.type == BlackRoom)
            {
                BlockFriendList.Add(friendinfo);
                BlockFriendList = BlockFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            }
            // Once related, the role is taken out of the candidate list.
            for (int i = 0; i < CanAddFriendList.Count; i++)
            {
                if (CanAddFriendList[i].RoleId == friendinfo.RoleId)
                {
                    CanAddFriendList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Handles the answer to applications sent to this player: a type of 0 counts as accept.
        /// For each role id in the message that is found in ApplyFriendList, an accept moves that
        /// same entry into MyFriendList, unless a friend with that id exists, and drops the role
        /// from candidates. Any other type only drops it from the apply list. Example: roleId [7]
        /// with type 0 moves role 7 to friends; with type 1 it is just removed.
        /// </summary>
        public void BeReQuested_GetFriendRequestCallback(SC_AddFriendAffirm data)
        {
            bool isAdd = data.type == 0;
            for (int i = 0; i < data.roleId.Count; i++)
            {
                for (int j = 0; j < ApplyFriendList.Count; j++)
                {
                    if (data.roleId[i] == ApplyFriendList[j].RoleId)
                    {
                        if (isAdd)
                        {
                            if (!MyFriendList.Exists((info) => info.RoleId == data.roleId[i]))
                            {
                                MyFriendList.Add(ApplyFriendList[j]);
                            }
                            for (int k = 0; k < CanAddFriendList.Count; k++)
                            {
                                if (data.roleId[i] == CanAddFriendList[k].RoleId)
                                {
                                    CanAddFriendList.RemoveAt(k);
                                }
                            }
                        }
                        ApplyFriendList.RemoveAt(j);
                    }
                }
            }
            // The friend list is only re-sorted when something may have been added to it.
            ApplyFriendList = ApplyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            if (isAdd)
            {
                MyFriendList = MyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            }
        }

        /// <summary>
        /// 移除好友/黑名单
        /// </summary>
        /// <param name="data"></param>
        public void RemoveFriend_BlockList(SC_RemoveFriend data)
        {
            for (int i = 0; i < MyFriendList.Count; i++)
            {
                if (MyFriendList[i].RoleId == data.roleId)
                {
                    MyFriendList.RemoveAt(i);
                    MyFriendList = MyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
                    break;
                }
            }
            for (int i = 0; i < BlockFriendList.Count; i++)
            {
                if (BlockFriendList[i].RoleId == data.roleId)
                {
                    BlockFriendList.RemoveAt(i);
                    BlockFriendList = BlockFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
                    break;
                }
            }
        }
        /// <summary>
        /// 加入黑名单
        /// </summary>
        /// <param name="data"></param>
        public void AddToblockList(SC_BlackListFriend data)
        {
            for (int i = 0; i < MyFriendList.Count; i++)
            {
                if (MyFriendList[i].RoleId == data.info.roleId)
                {
                    MyFriendList.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < CanAddFriendList.Count; i++)
            {
                if (CanAddFriendList[i].RoleId == data.info.roleId)
                {
                    CanAddFriendList.RemoveAt(i);
                    break;
                }
            }
            C_FriendInfo friendinfo = new C_FriendInfo();
            friendinfo.SetInfo(data.info);
            BlockFriendList.Add(friendinfo);
            BlockFriendList = BlockFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
        }

        /// <summary>
        /// 被人添加时 获取信息
        /// </summary>
        /// <param name="data"></param>
        public void GetFriendRequestData(S_AddFriendNotfy data)
        {
            C_FriendInfo friendInfo=new C_FriendInfo();
            friendInfo.SetInfo(data.info);
            ApplyFriendList.Add(friendInfo);
            ApplyFriendList = ApplyFriendList.OrderByDescending((info) => info.IsOnLine).ToList();
            ClientSystem.Instance.GetSystem<System_Promote>().Update(this);
        }
        /// <summary>
        /// The candidate list is replaced by the roles in the message.
        /// </summary>
        public void GetFriend__AddList(SC_RandomRole data)
        {
            UpdateData(data.info, CanAddFriendList);
        }

        /// <summary>
        /// Also refills the candidate list; it returns true only when the search returned at least
        /// one role.
        /// </summary>
        public bool UpdateFindData(Msg.SC_FriendFind data)
        {
            UpdateData(data.info, CanAddFriendList);
            return data.info != null && data.info.Count > 0;
        }

        /// <summary>
        /// Returns the live list, not a copy, and null for an unhandled toggle. Because most
        /// updates assign a new list, a reference kept by the caller can go stale after the next
        /// update.
        /// </summary>
        public List<C_FriendInfo> GetNeedShowList(FriendToggle_Enum friendToggleEnum)
        {
            List<C_FriendInfo> needShowList = null;
            switch (friendToggleEnum)
            {
                case FriendToggle_Enum.MyFriend:
                    needShowList = MyFriendList;
                    break;
                case FriendToggle_Enum.AddFriend:
                    needShowList = CanAddFriendList;
                    break;
                case FriendToggle_Enum.BlockFriend:
                    needShowList = BlockFriendList;
                    break;
                case FriendToggle_Enum.ApplyFriend:
                    needShowList = ApplyFriendList;
                    break;
            }
            return needShowList;
        }

        /// <summary>
        /// Relation codes compared with C_FriendInfo.Type and with the type field of the server
        /// info.
        /// </summary>
        public const int NoRelation = -1;

        public const int Friend = 1;

        public const int BlackRoom = 2;

        public const int Apply = 3;

        /// <summary>
        /// Consulted by JudgeCanPromote only until the first snapshot sets isInit.
        /// </summary>
        public bool originalCondition { get;set;}

        /// <summary>
        /// Requests the full list only until the first snapshot has arrived; after that, calls do
        /// nothing.
        /// </summary>
        public void TryQuestFriendList()
        {
            if (!isInit)
            {
                Session.Send(MsgCode.CS_FIREND_LIST, null);
            }
        }
        /// <summary>
        /// Shared buffer: each call clears and refills the same list, so an earlier result is
        /// overwritten.
        /// </summary>
        private readonly List<int> requestRoleIdList = new List<int>();
        public List<int> GetAllRequestFriendRoleIdList()
        {
            requestRoleIdList.Clear();
            for (int i = 0; i < ApplyFriendList.Count; i++)
            {
                requestRoleIdList.Add(ApplyFriendList[i].RoleId);
            }
            return requestRoleIdList;
        }
        /// <summary>
        /// Refills clientData in place, so a list reference passed in, such as CanAddFriendList,
        /// stays valid for holders.
        /// </summary>
        private void UpdateData(List<FriendInfo> _friendSeverData,List<C_FriendInfo> clientData)
        {
            clientData.Clear();
            for (int i = 0; i < _friendSeverData.Count; i++)
            {
                C_FriendInfo data = new C_FriendInfo();
                data.SetInfo(_friendSeverData[i]);
                clientData.Add(data);
            }
            // The sort produces a new list, so it is copied back into the same instance instead of
            // being assigned.
            List<C_FriendInfo> sortedData = clientData.OrderByDescending((info) => info.IsOnLine).ToList();
            clientData.Clear();
            clientData.AddRange(sortedData);
        }
    }
}
