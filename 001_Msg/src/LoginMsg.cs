/*
 * Handles the login reply and two more registered codes whose handlers do nothing. Login stores
 * the server id and auto-fight flag on Session at once. It then spreads the rest of client setup
 * over frames 1 to 7 through DelayHelper.AfterFrameDo, one stage per frame. That stage order is
 * kept: the local player, chat connection, time, player and VIP data, tasks and function lists,
 * currency, heroes and formations, and last the scene load that changes stage to TownStage.
 */
using System;
using ProtoBuf;
using Msg;
using System.Net.Sockets;
using DataBaseSpace;

public class LoginMsg : IMsgProcesser
{
    #region 接口
    public MsgRegistInfo[] GetMsgCodes()
    {
        return new MsgRegistInfo[]
        {
                new MsgRegistInfo((Int16)MsgCode.SC_LOGIN, Login),
                new MsgRegistInfo((Int16)MsgCode.S_CREATE_ROLE, CreatRole),
                new MsgRegistInfo(-9, Connect),
        };
    }
    #endregion

    #region 登录返回
    /// <summary>
    /// 登录返回数据
    /// </summary>
    /// <param name="pack"></param>
    void Login(Packet pack)
    {
        SC_Login data = pack.ReadProtobuf<SC_Login>();
        Session.SERVER_ID = data.selfInfo.serverId;
        Session.AUTO_TRUSTEE = data.selfInfo.fightAuto;
        // Each lambda captures the decoded data, so the same SC_Login object is read on every
        // later frame.
        DelayHelper.AfterFrameDo(1, () => 
        {
            //判断新手引导
            SingletonGeneric<GuideMan>.Instance.SetRawProgress(data.selfInfo.guildId);
            //创建 玩家数据
            PlayerVO mainPlayer = new PlayerVO();
            mainPlayer.SetPlayerInfo(data.info);
            mainPlayer.SetPosition(data.selfInfo.x, data.selfInfo.y, data.selfInfo.z);
            SceneSTable.Instance.SelfVO = mainPlayer;
            //连接群聊服务器
            MainGame.Instance.chatServerToken = data.selfInfo.chatToken;
            // chatIp is expected as host:port. For example, "abc:9000" splits into ["abc","9000"]
            // and gives port 9000. A missing port makes ip_str[1] throw, and a port that is not a
            // number makes int.Parse throw, before ChatRoom.Login runs.
            string[] ip_str = data.selfInfo.chatIp.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            MainGame.Instance.chatServerIp = ip_str[0];
            MainGame.Instance.chatServerPort = int.Parse(ip_str[1]);
            ChatTcpManager.Instance.Connect(MainGame.Instance.chatServerIp, MainGame.Instance.chatServerPort);
            ChatRoom.Login();
        });
        //初始化时间相关
        DelayHelper.AfterFrameDo(2, () => 
        {
            // Time data is set up one frame after the player object and chat connection exist.
            ClientDateBase.Instance().ClientTimeData.Init(data);
        });
        //玩家 个人数据初始化
        DelayHelper.AfterFrameDo(3, () => 
        {
            ClientDateBase.Instance().PlayerInfoData.Init(data);
            //vip 相关初始化
            ClientDateBase.Instance()._VipData.Init(data);
    	});
        //初始化 功能列表
        DelayHelper.AfterFrameDo(4, () =>
        {
            ClientDateBase.Instance().MainTaskData.InitMainTaskINfo(data);
            ClientDateBase.Instance().FunctionOpenData.InitHasOpened_Data();
        });
        DelayHelper.AfterFrameDo(5, () =>
        {
            // Currency is applied on its own frame, after player, VIP and task data.
            ClientDateBase.Instance().CurrencyData.UpdateCurrency(data.selfInfo.currency);
        });
        //拥英雄 阵型 等信息
        DelayHelper.AfterFrameDo(6, () =>
        {
            ClientDateBase.Instance().HeroData.InitDataWhenLogin(data.selfInfo.hero);
            ClientDateBase.Instance().TeamData.InitFormationInfoBySever(data.selfInfo.formationInfo);
        });
        //加载地图场景
        DelayHelper.AfterFrameDo(7, () =>
        {
            int sceneId = data.selfInfo.cityId;
            // Scene data is cleared before the new scene id is set, so nothing from a previous
            // scene stays in SceneSTable.
            SceneSTable.Instance.Clear();
            SceneSTable.Instance.currentSceneId = sceneId;
            var config = SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().Get(sceneId);
            var sceName = config.SceneResource;
            ClientSystem.Instance.GetSystem<System_MapTransfer>().CurrentScenceName = sceName;
            //初始化剧情
            ClientDateBase.Instance().StoryData.TryInitCsvData();
            // The stage change comes last, after every earlier frame has filled ClientDateBase and
            // story data has been tried.
            MainGame.Instance.ChangeStage<TownStage>(sceName);
        });
    }

    /// <summary>
    /// 创建角色返回数据
    /// </summary>
    /// <param name="pack"></param>
    void CreatRole(Packet pack)
    {
    }

    /// <summary>
    /// 连接返回数据
    /// </summary>
    /// <param name="pack"></param>
    void Connect(Packet pack)
    {
    }
    #endregion
}
