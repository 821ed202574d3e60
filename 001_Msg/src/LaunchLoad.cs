/*
 * Runs a startup preload in three phases: asset bundles, then config tables, then preload assets.
 * Progress goes to a caller's callback as a list of LoadShowInfo entries. StartLoad builds that
 * list and requests every bundle in one loop. OnABComplete counts the replies and hands some
 * bundles to Session or LoaderManager. Once every bundle has replied, it either retries all of
 * them after a message box or starts CO_LoadTable, which loads one table per frame and then starts
 * StartLoadAsset. OnAssetComplete calls the completion callback when the asset count is reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaunchLoad : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it holds the most recently awakened instance.
	/// </summary>
	public static LaunchLoad Instance;
	/// <summary>
	/// Each entry's progress is copied by index into the first abList.Count entries of
	/// preLoadShowInfoList, so both lists must keep the same order.
	/// </summary>
	private List<SourceInfo> abList = new List<SourceInfo>();
	private List<SourceInfo> assetList = new List<SourceInfo>();
	private List<LoadShowInfo> preLoadShowInfoList = new List<LoadShowInfo>();
	/// <summary>
	/// These two entries are kept across StartLoad calls and are appended after the bundle entries
	/// each time.
	/// </summary>
	private LoadShowInfo _tableLoadShowInfo = new LoadShowInfo("initilize table");
	private LoadShowInfo _assetLoadShowInfo = new LoadShowInfo("initilize asset");
	/// <summary>
	/// Counts every bundle reply, success or failure; a phase ends when it equals abList.Count.
	/// </summary>
	private int abLoadedCount;

	/// <summary>
	/// Reset on each attempt, so a retry only judges its own replies.
	/// </summary>
	private int abLoadedError;

	private int assetLoadedCount;

	private System.Action<List<LoadShowInfo>> actionProgress;

	private System.Action actionComplete;

	/// <summary>
	/// Keyed by table name; Add throws if the same name is registered twice in one pass.
	/// </summary>
	private Dictionary<string, System.Type> tableTypeDict = new Dictionary<string, System.Type>();

	private void Awake()
	{
		Instance = this;
	}

	private void initSourceList()
	{
		// Fills both lists only once, so later StartLoad calls don't add duplicates. Only abList
		// is checked because the two lists are filled together.
		if (abList.Count > 0) return;


		abList.Add(new SourceInfo("scene resources1", "scene0"));
		abList.Add(new SourceInfo("scene resources2", "scene1"));
		abList.Add(new SourceInfo("scene resources3", "scene2"));
		abList.Add(new SourceInfo("human resources", "human"));
		abList.Add(new SourceInfo("game music resources", "music"));
		abList.Add(new SourceInfo("game effect resources", "effect"));
		abList.Add(new SourceInfo("orc resources", "orc"));
		// The configs bundle is skipped in the macOS editor. That leaves 9 bundle entries instead
		// of 10, and the completion count follows abList.Count.
		if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.OSXEditor)
		{
			abList.Add(new SourceInfo("game configs", "configs"));
		}
		abList.Add(new SourceInfo("ui resources", "loading"));
		abList.Add(new SourceInfo("hero scene resources", "mount"));


		// Asset entries use one name as both display name and load key; their assetType selects
		// how LoaderManager loads them.
		assetList.Add(new SourceInfo(typeof(UI_SceneLoading).Name, AssetType.UI));
		assetList.Add(new SourceInfo(typeof(UI_Hero).Name, AssetType.UI));
		assetList.Add(new SourceInfo(typeof(UI_GetItems).Name, AssetType.UI));
		assetList.Add(new SourceInfo(typeof(UI_FunctionOpen).Name, AssetType.UI));
		assetList.Add(new SourceInfo(typeof(UI_PlotTalking).Name, AssetType.UI));

		assetList.Add(new SourceInfo("HeroScene_Desert", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_FogForest", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_MoonlightCanyon", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_Snow", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_KaisaCity", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_DeadZone", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_Cemetery", AssetType.MountScene));
		assetList.Add(new SourceInfo("HeroScene_Battlefield", AssetType.MountScene));
		assetList.Add(new SourceInfo("Scene_Recruit", AssetType.MountScene));
		assetList.Add(new SourceInfo("Scene_Tower", AssetType.MountScene));
		assetList.Add(new SourceInfo("Scene_Team", AssetType.MountScene));
	}

	public void StartLoad(System.Action<List<LoadShowInfo>> _actionABProgress, System.Action _actionComplete)
	{
		this.actionComplete = _actionComplete;
		this.actionProgress = _actionABProgress;
		initSourceList();//初始化资源列表
		// Rebuilt in order: bundle entries at indexes 0..abList.Count-1, then the table entry,
		// then the asset entry.
		preLoadShowInfoList.Clear();

		//ab资源
		for (int i = 0; i < abList.Count; i++)
		{
			preLoadShowInfoList.Add(new LoadShowInfo(abList[i].displayName));
		}
		//配置表
		preLoadShowInfoList.Add(_tableLoadShowInfo);
		//预加载资源
		preLoadShowInfoList.Add(_assetLoadShowInfo);

		StartLoadAssetbundles();
	}
    /// <summary>
    /// 开始加载AssetBundles资源。
    /// </summary>
    private void StartLoadAssetbundles()
    {
        Logger.Log("开始读取AssetBundles");
        // Counters are cleared so that a retry after failure starts a new count; per-bundle
        // progress values are not cleared.
        abLoadedCount = 0;
        abLoadedError = 0;
        foreach (var item in abList)
        {
            // The SourceInfo is passed as the extra parameter and comes back in OnABComplete and
            // OnABProgress.
            AssetLoader.Instance.DownLoadAB(item.shortUrl, OnABComplete, OnABProgress, WWWExistType.AlwaysExist, item);
        }
        

    }

	/// <summary>
	/// 读表
	/// </summary>
	void LoadTable()
	{
		StartCoroutine(CO_LoadTable());
	}


	System.Collections.IEnumerator CO_LoadTable()
	{
		//读去本地配表
		tableTypeDict.Clear();
		LoadTable<MailCTable>("Mail");
		LoadTable<RuneCTable>("Rune");
		LoadTable<RuneOpenCTable>("RuneOpen");
		LoadTable<ShopCTable>("Shop");
		LoadTable<Welfare_ActivityCTable>("ActivityList");
		LoadTable<Welfare_SevenDayGiftCTable>("Login");
		LoadTable<ShineTowerCTable>("Trial");
		LoadTable<VipMoneyTreeCTable>("MoneyTree");
		LoadTable<VipDiamondCTable>("VipDiamond");
		LoadTable<VipLevelCTable>("VipLevel");
		LoadTable<RechargeCTable>("Recharge");
		LoadTable<FightMapCTable>("FightMap");
		LoadTable<ShopItemCTable>("ShopExchange");
		LoadTable<CoinCTable>("Coin");
		LoadTable<GemThomasTable>("GemThomas");
		LoadTable<DialogCTable>("Dialog");
		LoadTable<GuideCTable>("Guide");
		LoadTable<GuideOpenCTable>("GuideOpen");
		LoadTable<RankConfigCTable>("Rank");
		LoadTable<RankRewardCTable>("RankReward");
		LoadTable<Army_BulidCTable>("ArmyBuilding");
		LoadTable<Army_DonateCTable>("ArmyDonate");
		LoadTable<Army_OfficalCTable>("ArmyMember");
		LoadTable<Army_RedCTable>("ArmyRed");
		LoadTable<Army_HelpCTable>("ArmyHelp");
		LoadTable<Army_LevelCTable>("ArmyLevel");
		LoadTable<RoleExpCTable>("RoleExp");
		LoadTable<ItemCTable>("Item");
		LoadTable<MonsterCTable>("Monster");
		LoadTable<EquipStrengthenCTable>("EquipStrengthen");
		LoadTable<EquipCTable>("Equip");
		LoadTable<HeroCTable>("Hero");
		LoadTable<TaskCTable>("Task");
		LoadTable<StoryBoxCTable>("StoryBox");
		LoadTable<StoryEventCTable>("StoryEvent");
		LoadTable<SectioInfoCTable>("Story");
		LoadTable<LadderRewardCTable>("LadderMatch");
		LoadTable<DanRewardCTable>("ArenaReward");
		LoadTable<ScenceCTable>("Scene");
		LoadTable<HeroTalentCTable>("HeroTalent");
		LoadTable<HeroExpCTable>("HeroExp");
		LoadTable<SkillInfoCTable>("Skill");
		LoadTable<SkillElementCTable>("SkillElement");
		LoadTable<SkillShowCTable>("SkillShow");
		LoadTable<SkillUpCTable>("SkillUp");
		LoadTable<BattleHallCTable>("BattleHall");
		LoadTable<FunctionOpenCTable>("FunctionOpen");
		LoadTable<ScenceNpcCTable>("SceneNpc");
		LoadTable<SignCTable>("Sign");//签到
		LoadTable<Welfare_RechargeCTable>("TotalRecharge");
        LoadTable<CarnivalCTable>("Carnival");
		LoadTable<SuccinctLibraryCTable>("SuccinctLibrary");//兑换表
		LoadTable<HeroTavernCTable>("TavernWeek");//英雄酒馆达标
        LoadTable<NoticeCTable>("Announcement");//弹出框
		LoadTable<TeamFightCTable>("TeamFight");//战队资格赛
		LoadTable<SecretFieldCTable>("SecretField"); //新秘境赛季
		LoadTable<EventCTable>("Event"); //远征与boss挑战的刷怪时间
        LoadTable<DailyTaskCVOCTable>("ActiveScore"); //每日任务的值
		// The keys are copied into a list so the loop can walk them by index, one table per frame.
		List<string> tableNameList = new List<string>(tableTypeDict.Keys);
		int totalCount = tableNameList.Count;
		int i = 0;
		while (i < totalCount)
		{
			string tableName = tableNameList[i];

			System.Type tableType = tableTypeDict[tableName];
			LoaderManager.Instance.LoadTable(tableType, tableName);
			// Progress is set before i increments, so the loop never reports 1. With 4 tables it
			// reports 0, 0.25, 0.5 and 0.75.
			_tableLoadShowInfo.progress = (float)i / (float)totalCount;
			actionProgress(preLoadShowInfoList);

			// Yields after each table so loading spreads over frames and the progress display can
			// update.
			yield return null;

			i++;
		}
		// The asset phase starts only after every registered table has been passed to
		// LoaderManager.
		StartLoadAsset();
	}

	private void LoadTable<T>(string name = null) where T : ITable, new()
	{
		System.Type type = typeof(T);
		// When no name is given, the type's own name becomes the table key.
		string typeName = name != null ? name : type.Name;
		tableTypeDict.Add(typeName, type);
	}
	/// <summary>
	/// 预加载资源
	/// </summary>
	private void StartLoadAsset()
	{
		AudioManager.Instance.LoadRunSound();
		assetLoadedCount = 0;
		int len = assetList.Count;
		for (int i = 0; i < len; i++)
		{
			SourceInfo sourceInfo = assetList[i];
			// Every preload asset is requested as a GameObject with CacheType.Always, and its
			// SourceInfo is passed back as the extra parameter.
			LoaderManager.Instance.LoadAssetAsync(sourceInfo.assetType, sourceInfo.shortUrl, typeof(GameObject), OnAssetComplete, OnAssetProgress, CacheType.Always, sourceInfo);
		}
	}
	private void OnAssetComplete(Object o, object extraParam)
	{
		assetLoadedCount++;
		// Completion fires only on an exact match, so each asset must report completion exactly
		// once.
		if (assetLoadedCount == assetList.Count)
		{
			actionComplete();
		}
	}
	private void OnAssetProgress(float progress, object extraParam)
	{
		// Overall asset progress is the mean of all entries. With 16 assets, 8 at 1.0 and 8 at 0.0
		// give 0.5.
		SourceInfo sourceInfo = (SourceInfo)extraParam;
		sourceInfo.progress = progress;
		float totalProgress = 0;
		for (int i = 0; i < assetList.Count; i++)
		{
			totalProgress += assetList[i].progress;
		}
		totalProgress /= assetList.Count;
		_assetLoadShowInfo.progress = totalProgress;
		actionProgress(preLoadShowInfoList);
	}
	private void OnABComplete(WWW www, AssetLoader.EResult result, object _param)
	{

		// Counted before the result is checked, so failed bundles also count toward the total.
		this.abLoadedCount++;

		SourceInfo info = (SourceInfo)_param;
		if (result == AssetLoader.EResult.Succeed)
		{
			var name = info.shortUrl;

			// Bundles not named here, such as scene0 to scene2, are counted but not stored by this
			// method.
			switch (name) {
				case "human": {
					Session.hero = www.assetBundle;
					break;
				}
				case "music": {
					LoaderManager.Instance.setMusicAB(www.assetBundle);
					break;
				}
				case "effect": {
					Session.effects = www.assetBundle;
					break;
				}
				case "orc": {
					Session.monster = www.assetBundle;
					break;
				}
				case "configs": {
					LoaderManager.Instance.setConfigAB(www.assetBundle);
					break;
				}
				case "loading": {
					LoaderManager.Instance.setLoadingBGAB(www.assetBundle);
					break;
				}
				case "mount": {
					LoaderManager.Instance.setMountSceneAB(www.assetBundle);
					break;
				}
			}
		}
		else
		{
			abLoadedError++;
		}

		// Acts only after every requested bundle has replied.
		if (abLoadedCount == abList.Count)
		{
			if (abLoadedError > 0)
			{
				// Whatever the user chooses, the callback re-requests every bundle, including
				// those that already succeeded.
				MessageBox.ShowMessage("not enough memory or storage space.", (bool isOk) => {
					StartLoadAssetbundles();
				});

			}
			else
			{
				Logger.Log("AssetBundles读取完毕");
				LoadTable();
			}
		}
	}
	private void OnABProgress(float progress, object sourceInfo)
	{
		((SourceInfo)sourceInfo).progress = progress;

		for (int i = 0; i < abList.Count; i++)
		{
			// Relies on the bundle entries occupying the first abList.Count slots of
			// preLoadShowInfoList.
			preLoadShowInfoList[i].progress = abList[i].progress;
		}
		actionProgress(preLoadShowInfoList);
	}

	/// <summary>
	/// 信息类
	/// </summary>
	private class SourceInfo
	{
		/// <summary>
		/// For bundles this is the label shown to the player; for assets it equals the asset name.
		/// </summary>
		public string displayName;
		/// <summary>
		/// For bundles, the short name passed to AssetLoader and matched in OnABComplete; for
		/// assets, the asset name.
		/// </summary>
		public string shortUrl;
		/// <summary>
		/// Latest progress reported for this source; the bundle and asset totals are built from
		/// these values.
		/// </summary>
		public float progress;
		public AssetType assetType;
		/// <summary>
		/// Bundle entries leave assetType at its default value.
		/// </summary>
		public SourceInfo(string _displayName, string _shortUrl)
		{
			this.displayName = _displayName;
			this.shortUrl = _shortUrl;
		}
		/// <summary>
		/// Asset entries use the asset name both to display and to load.
		/// </summary>
		public SourceInfo(string _assetName, AssetType _assetType)
		{
			this.displayName = _assetName;
			this.shortUrl = _assetName;
			this.assetType = _assetType;
		}
	}
}
/// <summary>
/// 加载显示
/// </summary>
public class LoadShowInfo
{
	public string displayName;
	/// <summary>
	/// Set by LaunchLoad from per-source progress or from the table loop's fraction, and read by
	/// the progress callback.
	/// </summary>
	public float progress;
	public LoadShowInfo(string _displayName)
	{
		this.displayName = _displayName;
	}
}
/// <summary>
/// 资源信息类
/// </summary>
public class AssetInfo
{
	public string pathName;
	public object asset;
	public CacheType cacheType;
	public float cacheTime;
	public float lastUseTime;
	/// <summary>
	/// Both times are stamped with Time.time at creation; this class does not update them itself.
	/// </summary>
	public AssetInfo(string _name, object _asset, CacheType _cacheType)
	{
		this.pathName = _name;
		this.asset = _asset;
		this.cacheType = _cacheType;
		this.cacheTime = Time.time;
		this.lastUseTime = Time.time;
	}
}
