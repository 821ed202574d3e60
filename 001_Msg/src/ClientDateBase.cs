/*
 * Holds one shared set of client-side data objects, each built by a field initializer when the
 * singleton is first requested. The private constructor then clears the System_Promote observer
 * list and registers eight observers with it. These are six of its own data objects, the guide
 * task data inside MainTaskData, and the mail table. Reset drops the instance, so the next
 * Instance() call rebuilds every data object and re-registers the observers from scratch. The
 * language value is read and written straight through GameSetting rather than stored here.
 */
using UnityEngine;

using DataBaseSpace;
using UI_Enum;
using RALDATRAProto;

public class ClientDateBase
{
    public CurrencyData CurrencyData = new CurrencyData();//服务器数据
    public BagData BagData = new BagData();//服务器数据
    public HeroData HeroData = new HeroData();//服务器数据
    public TeamData TeamData = new TeamData();//服务器数据
    public HeroRecruitData HeroRecruitData = new HeroRecruitData();//服务器数据
    public VipData _VipData = new VipData();//服务器数据
    public TotalShopData TotalShopData = new TotalShopData();//服务器数据
    public ClientTimeData ClientTimeData = new ClientTimeData();//服务器数据
    public ActivityData ActivityData = new ActivityData();//服务器数据
    public PlayerInfoData PlayerInfoData = new PlayerInfoData();//角色数据
    public GemThomasData GemThomasData = new GemThomasData();//宝石托马斯数据
    public MainTaskData MainTaskData = new MainTaskData();//主线任务数据
    public ArenaData ArenaData =new ArenaData();// 竞技场数据 
    public LadderData LadderData = new LadderData();//巅峰对决数据
    public ArmyData ArmyData = new ArmyData();//军团数据
    public TalkingData TalkingData = new TalkingData(); //聊天数据
    public TrialData TrialData = new TrialData();//勇冠三军数据
    public RankRewardData RankRewardData = new RankRewardData();// 排行奖励
    public RechargeData RechargeData = new RechargeData();//充值数据
    public StoryData StoryData = new StoryData();//剧情副本数据
    public GroupData _GroupData = new GroupData();//组队数据
    public FriendData _FriendData = new FriendData();//好友数据
    public PopNoticeData PopNoticeData = new PopNoticeData();//弹出公告数据
	public TotalRankData _totalRankData = new TotalRankData();//总排行榜
    public RemoteStorageData RemoteStorageData = new RemoteStorageData();//服务器客户端数据转储
	public FunctionOpenData FunctionOpenData = new FunctionOpenData();//功能开启数据

    private static ClientDateBase _instance = null;
    private ScenceTransferStateEnum _scenceTransferStateScenceEnum;

    /// <summary>
    /// Field initializers run before this body, so every object added below already exists.
    /// Clearing first matters after Reset: without it, the discarded instance's data objects would
    /// stay registered next to the new ones.
    /// </summary>
    private ClientDateBase()
    {
        System_Promote _system_promote = ClientSystem.Instance.GetSystem<System_Promote> ();
        _system_promote.ClearObservers ();
        _system_promote.Add (HeroData);
        _system_promote.Add (HeroRecruitData);
        _system_promote.Add (ActivityData);
        _system_promote.Add (MainTaskData);
        _system_promote.Add (MainTaskData.GuideTaskData);
        _system_promote.Add (SingletonGeneric<DataManager>.Instance.getObject<MailSTable>());
        _system_promote.Add (_VipData);
        _system_promote.Add (_FriendData);
    }
    public static ClientDateBase Instance()
    {
        if (_instance == null)
        {
            _instance = new ClientDateBase();
        }

        return _instance;
    }
    /// <summary>
    /// 重置
    /// </summary>
    public static void Reset()
    {
        _instance = null;
    }

    /// <summary>
    /// Not owned by this class: it reads the table's own static Instance, which Reset does not
    /// touch.
    /// </summary>
    public SceneSTable SceneTable
    {
        get
        {
            return SceneSTable.Instance;
        }

    }
    /// <summary>
    /// The table is looked up through DataManager on every access rather than cached here.
    /// </summary>
    public SecretFieldSTable SecretTable
    {
        get
        {
            return DataManager.GetTable<SecretFieldSTable>();
        }

    }


    /// <summary>
    /// A plain stored value with no side effects. A rebuilt instance after Reset starts at the
    /// enum's default value.
    /// </summary>
    public ScenceTransferStateEnum ScenceTransferStateScenceEnum
    {
        get { return _scenceTransferStateScenceEnum; }
        set { _scenceTransferStateScenceEnum = value; }
    }

    public LanguageEnum ClientLanguageEnum
    {
        get
        {
            return GameSetting.ClientLanguageEnum;
        }
    }

    /// <summary>
    /// Writes GameSetting only when the language actually changes, so a repeated call with the
    /// current language leaves the setting untouched.
    /// </summary>
    public void UpdateLanuageState(LanguageEnum _newLanguageEnum)
    {
        if (GameSetting.ClientLanguageEnum != _newLanguageEnum)
        {
            GameSetting.ClientLanguageEnum = _newLanguageEnum;
        }
    }
}
