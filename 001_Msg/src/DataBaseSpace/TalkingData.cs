/*
 * Keeps recent chat for each UI channel, capped at 50 entries, together with an unread flag per
 * channel. Server batches and the player's own sent messages are turned into talk entries and
 * appended, and Event notifies listeners after each add. Reading a channel through GetTalkingList
 * clears its unread flag.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;
using UnityEngine.Events;

namespace DataBaseSpace
{
    public class TalkingData
    {
        /// <summary>
        /// Only world, army, team and personal have lists; any other channel value throws when used
        /// as a key.
        /// </summary>
        private Dictionary<UiTalkenum, List<C_TalkInfo>> talkChannelDict;
        private Dictionary<UiTalkenum, bool> newMsgDict;

        /// <summary>
        /// Invoked after every add, including the player's own messages.
        /// </summary>
        public UnityEvent Event = new UnityEvent();

        private int max = 50;

        private UiTalkenum _uiTalkenum = UiTalkenum.None;

        public TalkingData()
        {
            talkChannelDict = new Dictionary<UiTalkenum, List<C_TalkInfo>>();
            talkChannelDict.Add(UiTalkenum.world, new List<C_TalkInfo>());
            talkChannelDict.Add(UiTalkenum.army, new List<C_TalkInfo>());
            talkChannelDict.Add(UiTalkenum.team, new List<C_TalkInfo>());
            talkChannelDict.Add(UiTalkenum.Personal, new List<C_TalkInfo>());
            newMsgDict=new Dictionary<UiTalkenum, bool>();
        }

        /// <summary>
        /// Keeps at most max entries by dropping the oldest: at 50 entries, index 0 is removed
        /// before the add, so the count stays 50.
        /// </summary>
        private void UpdateList(List<C_TalkInfo> templist, C_TalkInfo talkInfo)
        {
            if (templist.Count >= max)
            {
                templist.RemoveAt(0);
            }

            templist.Add(talkInfo);
        }

        /// <summary>
        /// Server messages arrive as parallel lists read at the same index. The length of roleId
        /// drives the loop, so the other lists need at least as many entries. The channel is marked
        /// unread once per batch, even an empty one.
        /// </summary>
        public void AddTalkingData__Text(S_ChatMsg chatMsg)
        {
            UiTalkenum TalkChannel = GetUIEnum((ChatRoomChannel) chatMsg.channelId);

            for (int i = 0; i < chatMsg.roleId.Count; i++)
            {
                C_TalkInfo info = new C_TalkInfo();
                info.Content = chatMsg.msg[i];
                info.HeroId = chatMsg.heroId[i];
                info.Id = chatMsg.roleId[i];
                info.IsVoice = chatMsg.isVoice[i];
                info.PlayerName = chatMsg.nickName[i];
                info.VipLv = chatMsg.vipLv[i];
                info.Time = chatMsg.time[i];
                info.VoiceLength = chatMsg.voiceLength[i];
                // Marks entries sent by the local player by comparing ids.
                info.IsSelf = info.Id == SceneSTable.Instance.SelfVO.playerId;

                List<C_TalkInfo> templist = talkChannelDict[TalkChannel];
                UpdateList(templist, info);
            }

            if (newMsgDict.ContainsKey(TalkChannel))
            {
                newMsgDict[TalkChannel] = true;
            }
            else
            {
                newMsgDict.Add(TalkChannel,true);
            }
            Event.Invoke();

        }

        /// <summary>
        /// The player's own message is stored as self and does not set the unread flag.
        /// </summary>
        public void AddTalkingData__Text(CS_ChatSend chatMsg)
        {
            UiTalkenum TalkChannel = GetUIEnum((ChatRoomChannel) chatMsg.channelId);

            C_TalkInfo info = new C_TalkInfo();
            info.Content = chatMsg.msg;
            info.HeroId = chatMsg.heroId;
            info.Id = SceneSTable.Instance.SelfVO.playerId;
            info.IsVoice = chatMsg.isVoice;
            info.PlayerName = chatMsg.nickName;
            info.VipLv = chatMsg.vipLv;
            info.Time = chatMsg.time;
            info.VoiceLength = chatMsg.voiceLength;
            info.IsSelf = true;

            List<C_TalkInfo> templist = talkChannelDict[TalkChannel];
            UpdateList(templist, info);

            Event.Invoke();
        }

        public List<C_TalkInfo> GetTalkingList(UiTalkenum channel)
        {
            ClearRead(channel);
            return talkChannelDict[channel];
        }

        /// <summary>
        /// Unknown channels fall back to world.
        /// </summary>
        private UiTalkenum GetUIEnum(ChatRoomChannel channel)
        {
            UiTalkenum TalkChannel;
            switch (channel)
            {
                    case ChatRoomChannel.Personal:
                        TalkChannel = UiTalkenum.Personal;
                        break;
                    case ChatRoomChannel.WORLD:
                        TalkChannel = UiTalkenum.world;
                        break;
                    case ChatRoomChannel.ARMY:
                        TalkChannel = UiTalkenum.army;
                        break;
                    case ChatRoomChannel.TEAM:
                        TalkChannel = UiTalkenum.team;
                        break;
                default:
                    TalkChannel=UiTalkenum.world;
                    break;
            }
            return TalkChannel;
        }

        private void ClearRead(UiTalkenum uiTalkenum)
        {
            newMsgDict.Remove(uiTalkenum);
        }

        /// <summary>
        /// True only when the channel has an unread entry set to true.
        /// </summary>
        public bool HaveNewMessage(UiTalkenum _uiTalkenum)
        {
            return newMsgDict.ContainsKey(_uiTalkenum) && newMsgDict[_uiTalkenum];
        }
    }
}
