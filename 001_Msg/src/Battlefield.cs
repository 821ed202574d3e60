/*
 * Runs one battle scene on the client, from loading through the result screen. Awake takes the
 * entry data that PushInfo queued, reads the grid positions and starts the music. Start loads the
 * UI, every fighter and its skill effects, then sends the ready packet. Turn, round, action and
 * balance packets wait in chanPacket, and proc_fight_packet plays them one at a time. The
 * processing flag stops the next packet until the current handler's next-frame callback, skill
 * coroutine or intro clears it. Heroes are kept by foId in member and by grid slot in the two
 * per-side dictionaries, which targeting, movement and the end poses all read.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Msg;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 战场管理
/// </summary>
public class Battlefield : MonoBehaviour, IMsgProcesser
{

    /// <summary>
    /// Each side has six grid slots, numbered 1 to 6. targetGet treats slots 1 to maxFightunit/2 (1
    /// to 3) as the front half and the rest (4 to 6) as the back half.
    /// </summary>
    public const int maxFightunit = 6;
	/// <summary>
	/// Set in Awake, so Instance is null before the battle object wakes and points at the most
	/// recent Battlefield after that.
	/// </summary>
	private static Battlefield inst;

	public UI_Battlefield ui_battle;
    public UI_BattleGuide ui_guide;
    public GameObject UI_battleGuide;

    /// <summary>
    /// Keyed by foId through SetMemberInfo. Dictionary.Add throws if the same foId is added twice.
    /// </summary>
    public Dictionary<int, FightHero> member = new Dictionary<int, FightHero>();//英雄ID<--->fightman
	/// <summary>
	/// Keyed by grid index. Heroes whose side equals strikePlayerID go in the Self dictionary, all
	/// others in the Enemy dictionary.
	/// </summary>
	public Dictionary<int, FightHero> SelfFightHeroListFromIndex = new Dictionary<int, FightHero>();
	public Dictionary<int, FightHero> EnemyFightHeroListFromIndex = new Dictionary<int, FightHero>();
    /// <summary>
    /// Holds foIds in attack order. Assign it through actionSortList so the order icons update as
    /// well.
    /// </summary>
    private List<int> _actionSortList;//攻击顺序管理
    public List<string> memberNameList;
    /// <summary>
    /// Keyed by HeroIcon3DName. CO_loadHero adds a name only when Icon3D has no child with that
    /// name.
    /// </summary>
    public Dictionary<string, GameObject> all3dIcon = new Dictionary<string, GameObject>();
	/// <summary>
	/// Becomes true once the local side has committed a skill this turn, by a click, by trustee
	/// mode or by auto play. fight_SetTurn sets it back to false.
	/// </summary>
	public bool UseSkillEnd = false;
	private FightHero _actionHero;//当前动作的英雄


	private GameObject Container;
	public GameObject specialCamera;// 必杀镜头
	public bool isResetNameLable;

	public GameObject cameraEffectMove;//移动镜头Prefab
	public GameObject cameraEffectSkill;//技能镜头prefab

	public bool isTeam;//队伍战
	private Ray _ray;
	private RaycastHit hit;
	private GameObject BattleStarEffect;
	public List<int> starLimit = new List<int>();

	/// <summary>
	/// Must be set through SetFightMapCVO before enemies load, because CO_loadHero,
	/// CO_StartBattleEffect and fight_balance all read it without a null check.
	/// </summary>
	private FightMapCVO mFightMapCvo;

	public void SetFightMapCVO(FightMapCVO _fightMapCvo)
	{
		mFightMapCvo = _fightMapCvo;
	}
    public int selectSkillId;
    int _mp = 0;

	/// <summary>
	/// The local player's side number, copied from data.strikeRoleId in Awake. A hero whose
	/// Info.side equals it counts as self for positions, rotation and targeting.
	/// </summary>
	public int strikePlayerID = -1;
	/// <summary>
	/// Set to true while a packet plays or the intro runs. While it is true, new packets only
	/// queue. Each handler clears it once its playback is done and then drains the next packet.
	/// </summary>
	private bool processing = false;
	/// <summary>
	/// Time of the last accepted click, used to ignore clicks that come less than 0.1 seconds
	/// later.
	/// </summary>
	private float last_grid_click = 0;

    private GameObject mBishaMask;
    /// <summary>
    /// These two lists run in parallel. mMatRQList[i] holds the render queue that mMatList[i] had
    /// before PlayBishaEffect raised it.
    /// </summary>
    private BetterList<Material> mMatList = new BetterList<Material>();
    private BetterList<int> mMatRQList = new BetterList<int>();

    /// <summary>
    /// 入场数据
    /// </summary>
    public S_Fight_Enter data;

    /// <summary>
    /// 战场结算数据
    /// </summary>
    public S_Fight_Balance data_fight_balance;

    /// <summary>
    /// Static so it survives the scene load. PushInfo writes the entry data before the scene
    /// exists, and Awake reads it once.
    /// </summary>
    private static Channel dataQueue = new Channel();

	/// <summary>
	/// Holds action packets (S_Fight_Info) waiting for procFightMessage to group and play them.
	/// </summary>
	public Channel chanFightMessage = new Channel();
    /// <summary>
    /// Holds raw turn, round, action and balance packets in arrival order until proc_fight_packet
    /// takes them one at a time.
    /// </summary>
    public Channel chanPacket = new Channel();

    /// <summary>
    /// proc_sort sets this to the size of the last message list it sorted.
    /// </summary>
    public int messageCount = 0;
    public bool messageOver= false;
    public Battlefield()
    {
    }

    /// <summary>
    /// Returns the Battlefield whose Awake ran last.
    /// </summary>
    public static Battlefield Instance
    {
        get
        {
            return inst;
        }
    }

    /// <summary>
    /// All four maps are filled by SetPosInfo with keys 1 to 6. The PosList maps give the standing
    /// spots. The BeHit maps give the spots attackers move to and look back at.
    /// </summary>
    public Dictionary<int, Vector3> SelfPosList = new Dictionary<int, Vector3>();
    public Dictionary<int, Vector3> EnemyPosList = new Dictionary<int, Vector3>();
    public Dictionary<int, Vector3> SelfBeHitPosList = new Dictionary<int, Vector3>();
    public Dictionary<int, Vector3> EnemyBeHitPosList = new Dictionary<int, Vector3>();

    /// <summary>
    /// Reading returns the stored list. Setting it also rearranges the turn-order icons.
    /// </summary>
    public List<int> actionSortList // action列表
    {
        get { return _actionSortList; }
        set {
            _actionSortList = value;
                // Icon i gets the number i+1, so the first actor shows 1. Each icon is moved to
                // the first sibling in turn, so the last foId in the list ends up first in the
                // hierarchy. Every id must be in member, because GetHero returns null for unknown
                // ids.
                for (int i = 0; i < _actionSortList.Count; i++)
                {
                    FightHero hero = GetHero(_actionSortList[i]);
                    hero.sortIcon.SetActive(true);
                    hero.sortIcon.transform.SetAsFirstSibling();
                    hero.sortIcon.GetComponent<UI_Battlefield_ActionSort>().move(i + 1);
            }
        }
    }
    public FightHero ActionHero
    {
        get { return _actionHero; }
        set { _actionHero = value; }
    }
    public int mp
    {
        get { return _mp; }
        // Every assignment refreshes the energy display, including the local deduction in
        // selectTarget and the server value written in fight_SetTurn.
        set {
            _mp = value;
            ui_battle.SetEnergy();
        }
    }
    /// <summary>
    /// Reads the entry data, so it is only valid after Awake.
    /// </summary>
    public FightMode Mode
    {
        get
        {
            return data.mode;
        }
    }

	private void Awake()
    {
        inst = this;
        transform.Find("Model").gameObject.AddComponent<StaticHelper>();
        // The entry data is read first, because the map id and strikeRoleId drive the star limits,
        // the music, the side split and the name list below.
        data = dataQueue.Read<S_Fight_Enter>();
		string starLimt = SingletonGeneric<ResMan>.Instance.LoadCSV_FightMapById(data.mapId).Star;
		// The map's Star column holds integers separated by '|'. When it has no characters,
		// starLimit stays an empty list.
		if(starLimt.Length > 0)
		{
			starLimit = ConvertHelper.ConverStringToIntegerList(starLimt,'|');
		}
        strikePlayerID = data.strikeRoleId;
        SetPosInfo();
		string music = SingletonGeneric<ResMan>.Instance.LoadCSV_FightMapById(data.mapId).Music;
		AudioManager.Instance.PlayBG(music);
		// UpdateMainLoop is repeated every 0.05 seconds, starting immediately.
		InvokeRepeating("UpdateMainLoop", 0f, 0.05f);
		transform.FindChild("CameraContainer").gameObject.AddComponent<Tool_FightCameraCtrl>();
        SingletonGeneric<MsgManager>.Instance.RegisterMessage(this);
		isTeam = data.mode == FightMode.TEAM ? true : false;
		// When strikeRoleId is 0 the red name list is used, otherwise the blue one.
		memberNameList = data.strikeRoleId ==0 ? data.redNameList:data.blueNameList;
	}

    void OnDestroy()
    {
		// Puts the time scale back, because CO_playSkillInfo changes it to 0.9 and 1.2 during
		// skill cameras.
		Time.timeScale = 1.0f;
		// The battle scene goes when the town comes back, and the fight ends with it.
		SingletonGeneric<FightContextVO>.Instance.LeaveFight();
		// The battle UI is loaded as a separate object, not as a child of this one, so it has to
		// be destroyed here.
		if(ui_battle != null)
		{
			Destroy(ui_battle.gameObject);
		}
    }
    /// <summary>
    /// 场景UI的初始化
    /// </summary>
    void Start()
    {
        Logger.Log("开始初始化战场");
        // OnResLoadComplete runs only after the UI, every hero and every skill preload have
        // finished.
        StartCoroutine(CO_LoadBattleRes(OnResLoadComplete));
    }

    /// <summary>
    /// 战场准备完毕
    /// </summary>
    void OnResLoadComplete()
    {
        //发送开始战斗协议
        Packet packet = new Packet(MsgCode.CS_FIGHT_READY);
        Logger.Log("战场初始化完毕");
        // The server replies with S_FIGHT_READY. OnMessage__FIGHT_READY starts the intro when that
        // reply's roleId list is empty.
        Session.Send(packet);
    }


    IEnumerator CO_LoadBattleRes(System.Action _complete)
    {
        Logger.Log("加载战场UI");

        GameObject battleui = null;
        // The load finishes asynchronously. The callback stores the object, and the loop below
        // polls once per frame until it is set.
        SingletonGeneric<ResMan>.Instance.LoadUI_Async("UI_Battlefield1", delegate(GameObject go_ui)
        {
            battleui = go_ui;
        });
        while (battleui == null)
        {
            yield return null;
        }
        // The UI stays hidden through hero loading and the intro. fight_FreshRount shows it when
        // the first round arrives.
        battleui.SetActive(false);
        ui_battle = battleui.GetComponent<UI_Battlefield>();

		// On the guided battles that battleGuideCheck recognises, trustee mode is switched on
		// before any turn starts.
		if(battleGuideCheck())          //战斗引导自动托管
		{
			Session.AUTO_TRUSTEE = true;
		}

        Logger.Log("开始加载英雄");
        // Heroes load one after another. Each iteration waits for CO_loadHero to finish, including
        // its skill preloads.
        for (int i = 0; i < data.fightObjs.Count; i++)
        {
            yield return StartCoroutine(CO_loadHero(data.fightObjs[i]));
        }
        // Runs once every hero is in member.
        Instance.ui_battle.SetSelfIcon();

		//战斗开始特效
		BattleStarEffect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("UI_effect_017");
		// The start banner is created hidden here. CO_StartBattleEffect shows it near the end of
		// the intro and destroys it 1.5 seconds later.
		BattleStarEffect.SetActive(false);
        // 设为ui的子节点，方便层级设定
        BattleStarEffect.transform.SetParent(UINewManager.CameraCanvas, false);
		Text battleStartTxt = BattleStarEffect.transform.FindChild("zhandoukaishi/text__title").GetComponent<Text>();
		battleStartTxt.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TitleWord1003",false,false);
        if (_complete != null)
        {
            _complete();
        }
    }
    //加载英雄结束都打开ui
    IEnumerator CO_loadHero(FightObject fightHeroInfo)
    {
        // Heroes are scaled to 0.8 by default. Only the enemy in the slot named by _BossCameraPos
        // is drawn at full scale 1.
        float scaleRatio = 0.8f;
        Vector3 pos;
        if (fightHeroInfo.side == strikePlayerID)
        {
                // The index must be between 1 and 6, since only those keys exist. Any other value
                // makes the dictionary indexer throw.
                pos = SelfPosList[fightHeroInfo.index];
        }
        else
        {
                pos = EnemyPosList[fightHeroInfo.index];
				scaleRatio = fightHeroInfo.index == mFightMapCvo._BossCameraPos ? 1f : 0.8f;
        }
        Logger.Log("加载英雄模型" + fightHeroInfo.heroId);
        FightHero FightHero = SingletonGeneric<ResMan>.Instance.LoadFightHero(fightHeroInfo, pos, this,scaleRatio);
        SetMemberInfo(fightHeroInfo.foId, FightHero);

        // icon
        FightHero.sortIcon = ui_battle.actionSortList[fightHeroInfo.foId-1];
        FightHero.sortIcon.GetComponent<UI_Battlefield_ActionSort>().setIcon(FightHero);
        FightHero.sortIcon.GetComponent<UI_Battlefield_ActionSort>().moveReady();

        //其他操作
        //选中特效
        GameObject targetEffect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("SelectTarget");
        // DummyType picks the bone path where the selection marker sits. Types 0 and 3 share one
        // path. Any other value leaves the marker where it was loaded.
        if (FightHero.DummyType == 0 || FightHero.DummyType == 3)
        {
            targetEffect.transform.position = FightHero.transform.Find("figure/model/Bip001/BuffBone01/Dummy6").position;
        }
        else if (FightHero.DummyType == 1)
        {
            targetEffect.transform.position = FightHero.transform.Find("figure/model/Dummy013/xionkou/BuffBone01/Dummy6").position;
        }
        else if (FightHero.DummyType == 2)
        {
            targetEffect.transform.position = FightHero.transform.Find("figure/model/xiongkou/BuffBone01/Dummy6").position;
        }
        FightHero.gameObject.AddChild(targetEffect);
        targetEffect.SetActive(false);
        FightHero.targetEffect = targetEffect;
        // IsRed depends only on Info.side being 0, not on which side is local.
        FightHero.IsRed = FightHero.Info.side == 0 ? true : false;
        FightHero.slider_hp.gameObject.SetActive(false);
        // Self heroes are turned 180 degrees to face the enemy. Both sides start hidden, and
        // CO_StartBattleEffect reveals them. Enemies also get an entry effect at their Dummy5
        // bone, which stays hidden until they appear.
        if (fightHeroInfo.side == strikePlayerID)
        {
            FightHero.transform.Rotate(new Vector3(0, 180, 0));
            FightHero.Figure.SetActive(false);
        }
        else
        {
            FightHero.Figure.SetActive(false);
            GameObject iniEffect = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("BattleIniEffect");
            iniEffect.transform.position = FightHero.transform.Find("figure/model/Dummy5").position;
            iniEffect.SetActive(false);
            FightHero.iniEffect = iniEffect;
        }

        yield return null;

        GameObject Icon3D = ui_battle.Icon3D;
        Transform iconTransform = Icon3D.transform.Find(FightHero.HeroIcon3DName);
        // A 3D icon is built only when none with this name exists under Icon3D. Heroes that share
        // an icon name reuse the same object.
        if (iconTransform == null)
        {
            GameObject go = SingletonGeneric<ResMan>.Instance.Load3DIcon_Battlefield(FightHero.HeroIcon3DName);
            // The fight model loads through a callback, which parents the model under the icon
            // object once it arrives.
            SingletonGeneric<ResMan>.Instance.LoadFigure_FightHero(FightHero.HeroFightModelName,fighthero=>{
				fighthero.SetParent(go, false);}
				);
			go.transform.SetParent(Icon3D.transform, false);
            all3dIcon.Add(FightHero.HeroIcon3DName, go);
            go.SetActive(false);
        }
        yield return null;

        // Skill effects are preloaded one skill per frame so the loading spreads over several
        // frames.
        yield return StartCoroutine(CO_preload_skill_effect(fightHeroInfo));
    }

    IEnumerator CO_preload_skill_effect(FightObject info)
    {
        foreach (FightSkill skill in info.skill)
        {
            SkillInfo skillInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo(skill.skillId);
            skillInfo.Preload();
            yield return null;
        }
    }

    void UpdateMainLoop()
    {
    }

	//检测释放技能的时候，目标点击
	void Update()
    {
		selectTarget();
    }
	/// <summary>
	/// Runs only on a left-button release that is not over UI, at least 0.1 seconds after the last
	/// accepted click, and when a main camera exists. The raycast target must be in
	/// ActionHero.targetList, which targetGet fills.
	/// </summary>
	void selectTarget()
	{
		if (!Input.GetMouseButtonUp(0) || UGUI_EventListener.IsUIEvent || Time.time - last_grid_click < 0.1 || Camera.main == null)
        {
            return;
        }
        // The time is stamped before the raycast, so a click on empty ground also starts the 0.1
        // second window.
        last_grid_click = Time.time;
        _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(_ray, out hit, Mathf.Infinity))
        {
            FightHero targetHero = hit.transform.GetComponent<FightHero>();
			if(targetHero != null && ActionHero != null && ActionHero.targetList != null)
			{
				if(ActionHero.targetList.Contains(targetHero))
	            {
					SkillInfo skillinfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo(selectSkillId);
					// Mana is deducted locally as soon as the target is chosen. The next
					// fight_SetTurn overwrites it with the server's value.
					mp -= skillinfo.CostMana;
	                request_useSkill(targetHero);
	                reSetTargetEffect();
	                UseSkillEnd = true;
					// Clearing the target list makes any further clicks this turn fail the null
					// check above.
					ActionHero.targetList = null;
	            }	
			}

        }
	}

    /// <summary>
    /// Darkens the scene behind a mask on the given camera and raises the highlighted objects'
    /// materials above the mask. CO_playSkillInfo calls it twice per skill camera: once for the
    /// move camera and once for the skill camera.
    /// </summary>
    public void PlayBishaEffect(GameObject cameraGo, params GameObject[] highlightGos)
    {
        if (cameraGo == null)
        {
            return;
        }
        if (mBishaMask == null)
        {
            // The mask is loaded once and reused for later calls, and only its parent changes.
            // Queue 3500 makes it draw after the default scene geometry.
            mBishaMask = (GameObject)Instantiate(Resources.Load("BishaMask"));
            mBishaMask.GetComponent<Renderer>().sharedMaterial.renderQueue = 3500;
        }
        if (mBishaMask.transform.parent != cameraGo.transform)
        {
            mBishaMask.SetParent(cameraGo, false);
        }
        if (mBishaMask.activeSelf == false)
        {
            mBishaMask.SetActive(true);
        }

        for (int idx = 0, cnt = highlightGos.Length; idx < cnt; ++idx)
        {
            GameObject highlightGo = highlightGos[idx];
            Renderer[] renders = highlightGo.GetComponentsInChildren<Renderer>();
            if (renders != null && renders.Length > 0)
            {
                for (int rdx = 0, rcnt = renders.Length; rdx < rcnt; ++rdx)
                {
                    Renderer render = renders[rdx];
                    // Skips the mask's own renderer in case it sits under one of the highlighted
                    // objects.
                    if (render.gameObject == mBishaMask)
                    {
                        continue;
                    }
                    Material[] mats = render.materials;
                    for (int mdx = 0, mcnt = mats.Length; mdx < mcnt; ++mdx)
                    {
                        Material mat = mats[mdx];
                        // A material's original queue is recorded only the first time. This way a
                        // second call cannot store 3510 as the value to restore.
                        if (mMatList.Contains(mat))
                        {
                            continue;
                        }
                        mMatList.Add(mat);
                        mMatRQList.Add(mat.renderQueue);
                        // 3510 is higher than the mask's 3500, so the highlighted materials draw
                        // after the mask and stay visible on top of it.
                        mat.renderQueue = 3510;
                    }
                }
            }
        }
    }

    public void RestoreBishaEffect()
    {
        if (mBishaMask != null && mBishaMask.activeSelf)
        {
            mBishaMask.SetActive(false);
        }
        // Restores each material's queue by index from the parallel list. Materials that Unity has
        // since destroyed compare equal to null and are skipped. Both lists are then cleared.
        for (int idx = 0, cnt = mMatList.size; idx < cnt; ++idx)
        {
            Material mat = mMatList[idx];
            if (mat != null)
            {
                mat.renderQueue = mMatRQList[idx];
            }
        }
        mMatList.Clear();
        mMatRQList.Clear();
    }
	public MsgRegistInfo[] GetMsgCodes()
	{
		// Three codes share one handler that only queues the packet for ordered playback. Trustee,
		// slay and ready are handled as soon as they arrive. Balance is either handled at once or
		// queued, depending on its escape flag.
		MsgRegistInfo[] mris = new MsgRegistInfo[] 
		{
			new MsgRegistInfo(MsgCode.S_FIGHT_SET_TURN, OnMessage__FRESHROUND_SETTURN_MESSAGE),
			new MsgRegistInfo(MsgCode.S_FIGHT_FRESH_ROUND, OnMessage__FRESHROUND_SETTURN_MESSAGE),
			new MsgRegistInfo(MsgCode.S_FIGHT_MESSAGE, OnMessage__FRESHROUND_SETTURN_MESSAGE),

			new MsgRegistInfo(MsgCode.SC_FIGHT_TRUSTEE,OnMessage__FIGHT_TRUSTEE),
			new MsgRegistInfo(MsgCode.S_FIGHT_BALANCE,OnMessage__FightBalace),
			new MsgRegistInfo(MsgCode.SC_FIGHT_SLAY,OnMessage__FIGHT_SLAY),


			new MsgRegistInfo(MsgCode.S_FIGHT_READY,OnMessage__FIGHT_READY)
		};
		return mris;
	}

	private void OnMessage__FRESHROUND_SETTURN_MESSAGE(Packet pack)
	{
		// The packet is always queued. It is processed straight away only when nothing else is
		// playing.
		chanPacket.Write(pack);
		if (!processing)
        {
            proc_fight_packet();
        }
    }

	void OnMessage__FIGHT_TRUSTEE(Packet pack)
	{
		SC_Fight_Auto data = pack.ReadProtobuf<SC_Fight_Auto>();
		Session.AUTO_TRUSTEE = data.state;
		ui_battle.SetTrusteeButtonState();

		// When trustee mode is switched on during the local player's turn, the server is asked to
		// play that turn, and the turn is marked as done.
		if (Session.AUTO_TRUSTEE && ActionHero != null && ActionHero.Info.roleId == SceneSTable.Instance.SelfVO.playerId)
		{
			Session.Send(MsgCode.CS_FIGHT_AI, null);
			UseSkillEnd = true;
			ActionHero.targetList = null;
		}
	}

	void OnMessage__FIGHT_SLAY(Packet pack)
	{
		SC_Fight_Slay data = pack.ReadProtobuf<SC_Fight_Slay>();
		// GetHero returns null for an unknown foId.
		FightHero hero = GetHero(data.foId);
		hero.Info.slay = data.slay;
	}

	void OnMessage__FightBalace(Packet pack)
    {
        S_Fight_Balance fightBalace = pack.ReadProtobuf<S_Fight_Balance>();
		data_fight_balance = fightBalace;
		// On escape, every queued packet and action is dropped and the result is shown at once.
		// Otherwise the balance waits its turn behind the packets already queued.
		if(fightBalace.escape)
		{
			chanPacket.Clear();
			chanFightMessage.Clear();
			fight_balance();
		}
		else
		{
			chanPacket.Write(pack);
			// This call returns straight away if another packet is still playing. The balance then
			// runs once the chain reaches it.
			proc_fight_packet();
		}

    }
    /// <summary>
    /// 战场准备完毕
    /// </summary>
    void OnMessage__FIGHT_READY(Packet pack)
    {
        S_Fight_Ready s_fight_ready = pack.ReadProtobuf<S_Fight_Ready>();
        if (s_fight_ready.roleId.Count == 0)
        {
			Logger.Log("接受服务器通知准备拉开幕布");

			ui_battle.gameObject.SetActive(false);
			// Holds every packet that arrives during the intro. CO_StartBattleEffect clears the
			// flag at its end and drains the queue.
			processing = true;
			UIEventManager.DispatchEvent(UIDefine.Event_SceneProgressSmoonthClose, null);
			MainGame.Instance.SetHighFrame();
			Logger.Log("播放战斗开始特效");
			StartCoroutine(CO_StartBattleEffect());
        }
    }

	/// <summary>
	/// Takes exactly one packet per call. Turn, round and action handlers clear processing when
	/// they finish and call this again, so the queue drains as a chain. A balance packet leaves
	/// processing set, so the chain stops there.
	/// </summary>
	void proc_fight_packet()
    {

        if (processing) return;
        processing = true;

        // When the queue is empty, the flag is cleared so that the next arriving packet starts a
        // new chain.
        if (chanPacket.IsEmpry)
        {
            processing = false;
            return;
        }
        Packet pack = chanPacket.Read<Packet>();
		switch (pack.Code)
        {
            case MsgCode.S_FIGHT_SET_TURN:
                fight_SetTurn(pack);
                break;
            case MsgCode.S_FIGHT_FRESH_ROUND:
                fight_FreshRount(pack);
                break;
            case MsgCode.S_FIGHT_MESSAGE:
                fight_Message(pack);
                break;
            case MsgCode.S_FIGHT_BALANCE:
                fight_balance();
                break;
        }
        // Runs as soon as the handler returns. For action packets that is before the delayed
        // playback, because fight_Message waits 0.1 seconds before playing.
        proc_all_death();

    }
    void fight_SetTurn(Packet pack)
    {
        Logger.Log("收到切换人物协议");
        S_Fight_SetTurn setTurn = pack.ReadProtobuf<S_Fight_SetTurn>();
        actionSortList = setTurn.atkQueue;
        // The local side's mana is selfMp when strikePlayerID is 0 and enemyMp otherwise.
        mp = strikePlayerID == 0 ? setTurn.selfMp : setTurn.enemyMp;
		UseSkillEnd = false;
        //计算当前动作是那个
        ActionHero = GetHero(actionSortList[0]);
		int heroId = setTurn.foId == -1 ? -1 : setTurn.foId;
		ui_battle.TurnRefreshUI (heroId);
		bool battleGuideCheck = this.battleGuideCheck ();
		// The turn countdown runs outside PVE only. fight_Message stops it when the action
		// arrives.
		if(Mode != FightMode.PVE)
		{
			ui_battle.timeCountDown(true);
		}
        // In trustee mode the server plays the local player's turn, except on guided battles.
        if (Session.AUTO_TRUSTEE && ActionHero.Info.roleId == SceneSTable.Instance.SelfVO.playerId && !battleGuideCheck)
		{
			Session.Send(MsgCode.CS_FIGHT_AI, null);
			UseSkillEnd = true;
			ActionHero.targetList = null;
		}

        // 延迟到刷新UI后执行
        DelayHelper.NextFrameDo(() =>
        {
            // 执行完setturn后继续执行主循环
            processing = false;
            proc_fight_packet();
        });
    }

    void fight_FreshRount(Packet pack)
    {
        Logger.Log("收到回合刷新协议");
        // The first round packet reveals the UI that stayed hidden through loading and the intro.
        ui_battle.gameObject.SetActive(true);
       SingletonGeneric<GuideMan>.Instance.RequestGuideSystem(null);
        SingletonGeneric<GuideMan>.Instance.BattleCheckGuide();
        S_Fight_FreshRound freshRround = pack.ReadProtobuf<S_Fight_FreshRound>();
        actionSortList = freshRround.atkQueue;
        //设置回合数量
        ui_battle.setStar(freshRround.round);
        // The ifSlay and ifSkill flags are copied only for foIds this client knows. Unknown ids
        // are skipped.
        foreach (SyncFightObject i in freshRround.fightObjs)
        {
            if (member.ContainsKey(i.foId))
            {
                FightHero FightHero = member[i.foId];
                FightHero.Info.ifSlay = i.ifSlay;
                FightHero.Info.ifSkill = i.ifSkill;
            }
        }
        proc_round_fresh(freshRround.info);

        // 延迟到刷新UI后执行
        DelayHelper.NextFrameDo(() =>
        {
            // 执行完refreshrount后继续执行主循环
            processing = false;
            proc_fight_packet();
        });
    }

	void fight_Message(Packet pack)
	{
		S_Fight_Info data = pack.ReadProtobuf<S_Fight_Info>();
		// Stops the countdown that fight_SetTurn started.
		if(Mode != FightMode.PVE)
		{
			ui_battle.timeCountDown(false);
		}
		DelayHelper.DelayDo(0.1f, () =>
        {
            // A positive targetFoId marks a skill action, which is played through
            // procFightMessage. Any other value carries only a new attack order and buff messages,
            // which are applied at once.
            if (data.targetFoId > 0)
            {
                chanFightMessage.Write(data);
				procFightMessage(()=>
                {
					processing = false;
					proc_fight_packet();
				});
			}
			else
			{
				actionSortList = data.atkQueue;
				proc_round_fresh(data.majorInfo);
				processing = false;
				proc_fight_packet();
			}
		});
	}

    public void fight_balance()
    {
		ui_battle.Close();
        S_Fight_Balance data = data_fight_balance;
        // The battle counts as a win when the winner's roleId equals the local player's id.
        bool isWin = data.roleId == SceneSTable.Instance.SelfVO.playerId;

		SingletonGeneric<GuideMan>.Instance.TryheckLeaveBattle(isWin);

        // On a win the local heroes pose, on a loss the enemy heroes do. Only those still above 0
        // HP stand up.
        Dictionary<int, FightHero> heroDict = isWin ? SelfFightHeroListFromIndex : EnemyFightHeroListFromIndex;

		foreach (FightHero hero in heroDict.Values)
        {
			if(hero.HP > 0)
			{
				hero.PlayPose();//站直
			}
        }
		
		AudioManager.Instance.StopPlayBG();
        if (isWin)
        {
			AudioManager.Instance.Play__Sound(MusicEnum.FightWin,true);
        }
        else
        {
			AudioManager.Instance.Play__Sound(MusicEnum.FightLose, false);
        }

		// The closing dialog plays only when the map defines one and storyStarNum is 0 or lower.
		// The result window opens after it ends, otherwise after a fixed 2 second delay. A loss
		// also turns auto play off.
		if(mFightMapCvo.BehindDialog > 0 && SingletonGeneric<FightContextVO>.Instance.storyStarNum <= 0)
		{
			UI_PlotTalking.ShowMessage(mFightMapCvo.BehindDialog, 1, false, () =>
			                           {
				if (isWin)
		        {
					UIManager.Instance.OpenUi<UI_Battlefield_Settle_Win>(data);
		        }
		        else
		        {
					AuToPlay_Manager.IsAutoPlay = false;
					UIManager.Instance.OpenUi<UI_Battlefield_Settle_Lose>(data);
			       }
			});

		}else{

			DelayHelper.DelayDo(2f, () =>
			{
		        if (isWin)
		        {
			           UIManager.Instance.OpenUi<UI_Battlefield_Settle_Win>(data);
		        }
		        else
		        {
					AuToPlay_Manager.IsAutoPlay = false;
			    	UIManager.Instance.OpenUi<UI_Battlefield_Settle_Lose>(data);
		        }
		    }
		    );
		}

    }

    /// <summary>
    /// Buff messages are applied in ascending sortId order.
    /// </summary>
    void proc_round_fresh(List<MessageInfo> infoList)
    {
        List<MessageInfo> info = proc_sort(infoList);
        foreach (MessageInfo mi in info)
        {
            buffMessage(mi);
        }
    }

    /// <summary>
    /// Sorts the caller's list in place by ascending sortId and returns the same list. Pass i swaps
    /// position i with any later element that has a smaller sortId. For example, sortIds [3,1,2]
    /// become [1,3,2] on pass 0 and [1,2,3] on pass 1. Elements with equal sortIds may change their
    /// relative order.
    /// </summary>
    List<MessageInfo> proc_sort(List<MessageInfo> infoList)
    {
        messageCount = infoList.Count;
        for (int i = 0; i < infoList.Count; i++)
        {
            for (int j = i; j < infoList.Count; j++)
            {
                if (infoList[i].sortId > infoList[j].sortId)
                {
                    MessageInfo mi = infoList[i];
                    infoList[i] = infoList[j];
                    infoList[j] = mi;
                }
            }
        }
        return infoList;
    }

    /// <summary>
    /// Must be called before the battle scene's Awake, which reads the queue once.
    /// </summary>
    public static void PushInfo(S_Fight_Enter info)
    {
        dataQueue.Write(info);
    }


    /// <summary>
    /// Reads one queued action and groups its messages so the acting hero can play them step by
    /// step. With no queued action, an unknown acting foId or an empty message list, the callback
    /// runs at once and nothing plays.
    /// </summary>
    private void procFightMessage(Action callback)
    {
        if (chanFightMessage.Count <= 0)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }


        S_Fight_Info fightInfo = chanFightMessage.Read<S_Fight_Info>();
        List<MessageInfo> infoList = fightInfo.majorInfo;
        if (!member.ContainsKey(fightInfo.foId)||infoList.Count==0)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        FightHero useSkillHero = member[fightInfo.foId];

        Channel msgChannel = new Channel();

        // The list is sorted first, so the per-sortId dictionaries below are written into
        // msgChannel in ascending sortId order.
        List<MessageInfo> messageInfoList = proc_sort(infoList);
        // Each skill waits for its own messages; FightHero raises the flag when the last one plays.
        messageOver = false;
        List<GameObject> targetList = new List<GameObject>();
        Dictionary<int, object> infoDict = new Dictionary<int, object>();
        // Builds one dictionary per distinct sortId, mapping each targetId to its messages, and
        // collects each distinct target once. For example, sortIds 1,1,2 with targets 5,6,5 give
        // {5,6} then {5}, and a targetList of heroes 5 and 6.
        for (int i = 0; i < messageInfoList.Count; i++)
        {
            MessageInfo info = messageInfoList[i];
            int sortid = info.sortId;
            int targetid = info.targetId;
            // Every targetId must be in member, because GetHero returns null otherwise.
            GameObject targetHero = GetHero(targetid).gameObject;
            if (!targetList.Contains(targetHero))
            {
                targetList.Add(targetHero);
            }
            Dictionary<int, List<MessageInfo>> targetDict = null;
            if (!infoDict.ContainsKey(sortid))
            {
                targetDict = new Dictionary<int, List<MessageInfo>>();

                infoDict.Add(sortid, targetDict);
                msgChannel.Write(targetDict);
            }
            else
            {
                targetDict = infoDict[sortid] as Dictionary<int, List<MessageInfo>>;
            }
            if (!targetDict.ContainsKey(targetid))
            {
                targetDict.Add(targetid, new List<MessageInfo>());
            }
            targetDict[targetid].Add(info);
        }

        playSkillInfo(fightInfo, msgChannel, useSkillHero, targetList, callback);
    }

    private void playSkillInfo(S_Fight_Info data, Channel msgChannel, FightHero useSkillHero, List<GameObject> targetList, Action callback)
    {
        StartCoroutine(CO_playSkillInfo(data, msgChannel, useSkillHero, targetList, callback));
    }

    /// <summary>
    /// Moves the attacker forward, plays the skill, waits for its messages, then moves it back. The
    /// callback runs only after all of this and after the hero flags are synced.
    /// </summary>
    private IEnumerator CO_playSkillInfo(S_Fight_Info data, Channel msgChannel, FightHero useSkillHero, List<GameObject> targetList, Action callback)
    {
        FightHero attacker = GetHero(data.foId);
        attacker.actionEffect.SetActive(false);

        Instance.all3dIcon[attacker.HeroIcon3DName].gameObject.SetActive(false);

        FightHero target = GetHero(data.targetFoId);

        SkillInfo skillInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo(data.skillId);

        int movePosType = skillInfo.Move;
        bool moveType = false;
        int rotationIndex = 0;
        // Slots 1 and 4 map to 3, slots 2 and 5 map to 2, and slots 3 and 6 map to 1. The return
        // facing uses this mirrored column on the opposing side's be-hit row. For example, an
        // attacker in slot 4 looks back toward be-hit slot 3.
        if (attacker.Info.index == 1 || attacker.Info.index == 4)
        {
            rotationIndex = 3;
        }
        else if (attacker.Info.index == 2 || attacker.Info.index == 5)
        {
            rotationIndex = 2;
        }
        else if (attacker.Info.index == 3 || attacker.Info.index == 6)
        {
            rotationIndex = 1;
        }
		// For a local attacker the return facing uses the enemy be-hit row, and for an enemy
		// attacker the self be-hit row.
		Vector3 oldLookPos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[rotationIndex] : SelfBeHitPosList[rotationIndex];
		Vector3 newLookPos = target.position;
        Vector3 oldMovePos = attacker.position;
		Vector3 newMovePos = attackPosGet(movePosType, attacker, target, out moveType);

		bool moveForwardOver = false;
		bool moveBackOver = false;
        bool ifSkillCamera = false;
        bool attackOver = false;

        // The skill camera plays only when the skill names one, the speed state is 0 and the
        // attacker is on the local side. Time slows to 0.9, and the attacker is added to the
        // objects kept above the mask.
        if (skillInfo.Camera != "-1" && Session.SpeedState == 0 && attacker.Info.side == strikePlayerID)
        {
            Time.timeScale = 0.9f;
            targetList.Add(attacker.gameObject);
            // Moving skills also get a common camera that follows the approach and darkens the
            // scene during the move.
            if (moveType)
            {
                cameraEffectMove = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("cameraEffectCommon");
                cameraEffectMove.transform.SetParent(attacker.transform, false);
                specialCamera = cameraEffectMove.transform.Find("Camera001/Camera").gameObject;
                specialCamera.GetComponent<AudioListener>().enabled = false;
                isResetNameLable = true;
                PlayBishaEffect(specialCamera, targetList.ToArray());
            }
            cameraEffectSkill = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(skillInfo.Camera);
            cameraEffectSkill.transform.SetParent(attacker.transform, false);
            cameraEffectSkill.SetActive(false);
            ifSkillCamera = true;
        }

        attacker.Flash(moveType, newMovePos, newLookPos, () =>
        {
            moveForwardOver = true;
        });
        while (!moveForwardOver)
        {
            yield return null;
        }
        // Waits an extra end of frame after the move finishes, before the skill camera takes over.
        yield return new WaitForEndOfFrame();
        
        if (ifSkillCamera)
        {
            // The skill camera replaces the move camera. The highlight is applied again on the new
            // camera, and the move camera is destroyed.
            specialCamera = cameraEffectSkill.transform.Find("Camera001/Camera").gameObject;
            //特殊镜头开启
            specialCamera.GetComponent<AudioListener>().enabled = false;
            PlayBishaEffect(specialCamera, targetList.ToArray());
            isResetNameLable = true;
            GameObject.Destroy(cameraEffectMove);
        }

        playMajorInfo(useSkillHero, msgChannel, data, () =>
        {
            attackOver = true;
        });
        // The loop waits both for the skill callback and for messageOver, which procFightMessage
        // lowers and the code that plays the messages raises.
        while (!attackOver || !messageOver)
        {
            yield return null;
        }
        yield return new WaitForEndOfFrame();
        // Restores the materials, destroys the skill camera and hands control back to the main
        // camera. Time then runs at 1.2 instead of the earlier 0.9.
        if (ifSkillCamera)
        {
            isResetNameLable = false;

            RestoreBishaEffect();
            GameObject.Destroy(cameraEffectSkill);
            Tool_FightCameraCtrl.Instance.EnableCamera();
            Time.timeScale = 1.2f;
        }

		// Returns to the standing position the attacker had before the action, facing the mirrored
		// be-hit slot chosen above.
		attacker.Flash(moveType, oldMovePos, oldLookPos, () =>
		{
			moveBackOver = true;
		});
        while (!moveBackOver)
        {
            yield return null;
        }
        // Copies the skill and slay flags after the action, so the UI reflects the state once the
        // skill has played.
        foreach (SyncFightObject info in data.fightObjs)
        {
            if (member.ContainsKey(info.foId))
            {
                FightHero fo = member[info.foId];
                fo.Info.ifSkill = info.ifSkill;
                fo.Info.ifSlay = info.ifSlay;
            }
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 自己释放的技能，攻击者读取数据，处理自身状态
    /// </summary>
    /// <param name="useSkillHero">攻击者</param>
    /// <param name="msgChannel">数据</param>
    private void playMajorInfo(FightHero useSkillHero,Channel msgChannel,S_Fight_Info data, Action callback)
    {
        // Skill_Use_S consumes the grouped per-sortId dictionaries from msgChannel. Its completion
        // callback is what sets attackOver in CO_playSkillInfo.
        useSkillHero.Skill_Use_S(msgChannel, data.skillId, data.targetFoId, () =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }
    /// <summary>
    /// 处理buff列表
    /// </summary>
    /// <param name="mi"></param>
    private void buffMessage(MessageInfo mi)
    {
        // Only infoType 2 is handled. Type 0 adds a buff, 1 removes it, 2 modifies it and 3
        // executes it. Other type values do nothing, and dead heroes are skipped. The member
        // indexer throws if targetId is unknown.
        if (mi.infoType == 2)
        {
            FightHero hero = member[mi.targetId];
            if (hero.is_death)
            {
                return;
            }
            switch (mi.type)
            {
                case 0:
                    hero.Buff_Add(mi);
                    break;
                case 1:
                    hero.Buff_Remove(mi);
                    break;
                case 2:
                    hero.Buff_Modify(mi);
                    break;
                case 3:
                    hero.Buff_Execute(mi);
                    break;
            }
        }
        else
        {
            Debug.LogError("非法报文" + mi.infoType + "aaa" + mi.type);
        }
    }

    /// <summary>
    /// 请求使用技能
    /// </summary>
    /// <param name="target"></param>
    public void request_useSkill(FightHero target)
    {
        // The skill sent is selectSkillId, which must already hold the chosen skill when the
        // target is clicked.
        Packet request = new Packet(MsgCode.CS_FIGHT_ATK);
        CS_Fight_Message useSkill = new CS_Fight_Message();
        useSkill.foId = target.Info.foId;
        useSkill.skillId = selectSkillId;
        request.WriteProtobuf(useSkill);
        Session.Send(request);
    }
	//请求是否自动释放必杀
	public void request_SetSlay(FightHero hero ,bool slay)
	{
		Packet packet = new Packet(MsgCode.CS_FIGHT_SLAY);
		CS_Fight_Slay data = new CS_Fight_Slay();
		data.foId = hero.Info.foId;
		data.slay = slay;
		packet.WriteProtobuf(data);
		Session.Send(packet);
	}
    /// <summary>
    /// 获取并设置角色出生位置，存储指定的位置
    /// </summary>
    private void SetPosInfo()
    {
        // The grid is switched on while positions are read and hidden again afterwards. Slots 1 to
        // maxFightunit are read from child objects whose names end in the slot number.
        Transform Container = transform.Find("BattleMap/BattleMapGrid");
        Container.gameObject.SetActive(true);        //为了取position
        for (int i = 1; i <= maxFightunit; i++)
        {
            SelfPosList.Add(i, transform.Find("BattleMap/BattleMapGrid/SelfList/SelfGrid" + i).transform.position);
            EnemyPosList.Add(i, transform.Find("BattleMap/BattleMapGrid/EnemyList/EnemyGrid" + i).transform.position);
            SelfBeHitPosList.Add(i, transform.Find("BattleMap/BattleMapGrid/SelfBeHitList/SelfBeHit" + i).transform.position);
            EnemyBeHitPosList.Add( i, transform.Find("BattleMap/BattleMapGrid/EnemyBeHitList/EnemyBeHit" + i).transform.position);

        }
        Container.gameObject.SetActive(false);
        //将特效添加到底层之上
        GameObject battleGridEffect = transform.Find("BattleMap/BattleGridEffect").gameObject;
        RenderOrderUtil.SortRenderOrder(battleGridEffect, 3010);
    }

    /// <summary>
    /// 加入战宠里表
    /// </summary>
    /// <param name="memberID"></param>
    /// <param name="fu"></param>
    private void SetMemberInfo(int memberID, FightHero fu)
    {
        // A second hero with the same foId, or with the same index on the same side, makes
        // Dictionary.Add throw.
        member.Add(memberID, fu);
        if (fu.Info.side == strikePlayerID)
            SelfFightHeroListFromIndex.Add(fu.Info.index, fu);
        else
            EnemyFightHeroListFromIndex.Add(fu.Info.index, fu);
    }

    public FightHero GetHero(int foid)
    {
        if (member.ContainsKey(foid))
        {
            return member[foid];
        }
        else
            return null;
    }
    /// <summary>
    /// Side 0 reads the Self dictionary and side 1 the Enemy dictionary, whatever the local
    /// player's side number is. Any other side value, or an empty slot, returns null.
    /// </summary>
    public FightHero GetHeroFromIndex(int index, int side)
    {
        if (side == 0)
        {
            if (SelfFightHeroListFromIndex.ContainsKey(index))
                return SelfFightHeroListFromIndex[index];
            else
                return null;
        }
        else if (side == 1)
        {
            if (EnemyFightHeroListFromIndex.ContainsKey(index))
                return EnemyFightHeroListFromIndex[index];
            else
                return null;
        }
          else
              return null;
    }

    /// <summary>
    /// Builds the clickable targets for a skill from its GoalTypeClient, using only heroes above 0
    /// HP. The result goes into ActionHero.targetList, which selectTarget and setTargetEffect read.
    /// Goal types not listed here leave the list empty.
    /// </summary>
    public void targetGet(int skillId)
    {
        SkillInfo effectInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_SkillInfo(skillId);
        int goalType = effectInfo.GoalTypeClient;
        List<FightHero> targetList = new List<FightHero>();
        if (goalType == 1)
        {
            //自己
            targetList.Add(ActionHero);
        }
        else if (goalType == 2 || goalType == 3)
        {
            //己方和己方有效
            for (int fi = 1; fi <= maxFightunit; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 0);
                if (target != null && target.HP > 0)
                    targetList.Add(target);
            }
        }
        else if (goalType == 4 || goalType == 5 || goalType == 8)
        {
            //敌方正前列和正前
            for (int fi = 1; fi <= maxFightunit / 2; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 1);
                if (target != null && target.HP > 0)
                    targetList.Add(target);
            }
            // If no enemy is alive in the front half (slots 1 to 3), the back half (4 to 6)
            // becomes the target. For example, with only enemy slot 5 alive, goal type 4 gives
            // just that hero.
            if (targetList.Count == 0)
            {
                for (int fi = 4; fi <= maxFightunit; fi++)
                {
                    FightHero target = GetHeroFromIndex(fi, 1);
                    if (target != null && target.HP > 0)
                        targetList.Add(target);
                }
            }

        }
        else if (goalType == 6 || goalType == 7)
        {
            //敌方后列和后排
            for (int fi = maxFightunit / 2 + 1; fi <= maxFightunit; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 1);
                if (target != null && target.HP > 0)
                    targetList.Add(target);
            }
            // The reverse fallback: if the back half is empty, the front half becomes the target.
            if (targetList.Count == 0)
            {
                for (int fi = 1; fi <= maxFightunit / 2; fi++)
                {
                    //敌方前列和前排
                    FightHero target = GetHeroFromIndex(fi, 1);
                    if (target != null && target.HP > 0)
                        targetList.Add(target);
                }
            }
               
        }
        else if (goalType == 9 || goalType == 10 || goalType== 12)
        {
            //敌方有效和敌方
            for (int fi = 1; fi <= maxFightunit; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 1);
                if (target != null && target.HP > 0)
                    targetList.Add(target);
            }
        }
        else if (goalType == 11)
        {
            //友敌方
            for (int fi = 1; fi <= maxFightunit; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 1);
                if (target != null && target.HP > 0)
                    targetList.Add(target);
            }
            for (int fi = 1; fi <= maxFightunit; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 0);
                if (target != null && target.HP > 0)
                    targetList.Add(target);
            }
        }
        else if (goalType == 13)
        {
            //除自己
            for (int fi = 1; fi <= maxFightunit; fi++)
            {
                FightHero target = GetHeroFromIndex(fi, 0);
                // Goal type 13 targets every living hero on side 0 except the current actor,
                // matched by foId.
                if (target != null && target.HP > 0 && target.Info.foId != ActionHero.Info.foId)
                    targetList.Add(target);
            }
        }
        ActionHero.targetList = targetList;

    }

    /// <summary>
    /// Returns where the attacker moves, and sets type to true when it moves at all. Type 1 and any
    /// unlisted value give no movement and Vector3.zero. A local attacker uses the enemy be-hit
    /// row, and an enemy attacker uses the self row.
    /// </summary>
    public Vector3 attackPosGet(int movePosType, FightHero attacker, FightHero target, out bool type)
    {
        Vector3 movePos = Vector3.zero;
        type = false;
        if (movePosType == 1)
        {
            type = false;//原地攻击
        }
        else if (movePosType == 2)
        {
            type = true;//对指定目标移动接触
			movePos = attacker.Info.side == strikePlayerID ?
				EnemyBeHitPosList[target.Info.index] : SelfBeHitPosList[target.Info.index];
        }
        else if (movePosType == 3 || movePosType == 4)
        {
            type = true;//移动指定目标前排/绝对前排
            // For move types 3 and 4, a target in slots 1 to 3 sends the attacker to be-hit slot
            // 2, and any other slot sends it to slot 5. For example, a target in slot 6 leads to
            // slot 5.
            if (target.Info.index <= 3)
            {
				movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[2] : SelfBeHitPosList[2];
            }
            else if (target.Info.index > 3)
            {
				movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[5] : SelfBeHitPosList[5];
            }
        }
        else if (movePosType == 5)
        {
            type = true;//移动指定目标列前排/绝对前排
            if (target.Info.side == strikePlayerID)
            {
                // For move type 5, the target side's back half (slots 4 to 6) is checked for a
                // living hero. If one is found, the attacker moves to be-hit slot 5 and the loop
                // stops. If none is found, slot 2 is left from the last iteration. Both branches
                // produce the same result.
                for (int i = 4; i <= 6; i++)
                {
                    if (SelfFightHeroListFromIndex.ContainsKey(i) && SelfFightHeroListFromIndex[i] != null
                         && SelfFightHeroListFromIndex[i].Info.hp > 0)
                    {
						movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[5] : SelfBeHitPosList[5];
                        break;
                    }
					movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[2] : SelfBeHitPosList[2];
                }
            }
            else
            {
                for (int i = 4; i <= 6; i++)
                {
                    if (EnemyFightHeroListFromIndex.ContainsKey(i) && EnemyFightHeroListFromIndex[i] != null
                        && EnemyFightHeroListFromIndex[i].Info.hp > 0)
                    {
						movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[5] : SelfBeHitPosList[5];
                        break;
                    }
					else
					{
						movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[2] : SelfBeHitPosList[2];
					}
                }
            }
        }
        else if (movePosType == 6)
        {
            type = true;//移动到对方后排
			movePos = attacker.Info.side == strikePlayerID ? EnemyBeHitPosList[5] : SelfBeHitPosList[5];
        }
        return movePos;
    }

    /// <summary>
    /// Shows the marker on every hero in ActionHero.targetList and hides it on all others. Call it
    /// only after targetGet has filled the list.
    /// </summary>
    public void setTargetEffect()
    {
        foreach (FightHero hero in member.Values)
        {
            if (ActionHero.targetList.Contains(hero))
            {
                hero.targetEffect.SetActive(true);
            }
            else
            {
                hero.targetEffect.SetActive(false);
            }
        }
    }

    public void reSetTargetEffect()
    {
        foreach (FightHero hero in member.Values)
        {
            hero.targetEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Starts death handling for every hero at 0 HP or below. Heroes already marked is_death are
    /// skipped.
    /// </summary>
    public void proc_all_death()
    {
        foreach (FightHero hero in member.Values)
        {
            if (hero.HP <= 0&& !hero.is_death)
            {
                hero.Proc_one_death();
            }
        }
    }

    /// <summary>
    /// Plays the intro: an optional boss camera, the self heroes appearing, the enemies appearing
    /// one by one, an optional opening dialog and the start banner. At the end it clears processing
    /// and drains the packets that queued during the intro.
    /// </summary>
    public IEnumerator CO_StartBattleEffect()
    {
        yield return new WaitForSeconds(0.5f);
		// The boss shot runs only when the map names a boss slot, storyStarNum is 0 or lower, and
		// an enemy stands in that slot.
		if (mFightMapCvo._BossCameraPos != -1 && SingletonGeneric<FightContextVO>.Instance.storyStarNum <= 0)
		{
			Logger.Log("加载Boss镜头:" + mFightMapCvo._BossCameraPos);
			
			// Boss镜头 
			FightHero bossHero = null;
			foreach (FightHero f in EnemyFightHeroListFromIndex.Values)
			{
				if (f.Info.index == mFightMapCvo._BossCameraPos)
				{
					bossHero = f;
					break;
				}
			}
			if (bossHero != null)
			{
				//先禁用主相机
				Tool_FightCameraCtrl.Instance.DisableCamera();
				
				bossHero.Figure.SetActive(true);
				
				bool poseOver = false;
				bossHero.PlayAnimator("Pose", () =>
				                      {
					poseOver = true;
				}, 0.15f, true);

				GameObject cameraPrefab = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero(mFightMapCvo._BossCameraPrefab);
				cameraPrefab.transform.SetParent(bossHero.transform, false);
				cameraPrefab.GetComponentInChildren<AudioListener>().enabled = false;
				
				//播放镜头动画
				Animation animation = cameraPrefab.GetComponent<Animation>();
				animation.wrapMode = WrapMode.Clamp;

                yield return new WaitForSeconds(1.4f);

				float startTime = Time.time;

                MotionBlurEffect.StartEffect(cameraPrefab.GetComponentInChildren<Camera>(), 0.5f);

				//等动作播放完再切镜头
				while(!poseOver || Time.time - startTime < 0.5f)
				{
					yield return null;
				}

                UINewManager.OpenWindow<UI_BattleField_boss>(bossHero.Info.heroId);
                bossHero.Figure.SetActive(false);

				yield return new WaitForSeconds(3f);

				//复制镜头
				bossHero.Figure.SetActive(true);
				// The boss camera is handed to the main camera controller before its prefab is
				// destroyed. Then the main camera is enabled and reset over 1.5 seconds.
				Tool_FightCameraCtrl.Instance.CopyCamera(cameraPrefab.GetComponentInChildren<Camera>());
				Destroy(cameraPrefab);

                UINewManager.CloseWindow<UI_BattleField_boss>();

				//启用主相机
				Tool_FightCameraCtrl.Instance.EnableCamera();

                yield return new WaitForSeconds(0.5f);
                Tool_FightCameraCtrl.Instance.Reset(1.5f);

                yield return new WaitForSeconds(2.0f);
			}
		}
		foreach (FightHero f in SelfFightHeroListFromIndex.Values)
        {
            f.Figure.SetActive(true);
        }

        yield return new WaitForSeconds(0.5f);
        //敌方异步出场
		foreach (FightHero f in EnemyFightHeroListFromIndex.Values)
        {
			// Only enemies that are still hidden get the entry effect and the 0.2 second stagger.
			// The boss, already shown above, is skipped.
			if (!f.Figure.activeSelf)
			{
	            f.iniEffect.gameObject.SetActive(true);
	            f.Figure.SetActive(true);
	            yield return new WaitForSeconds(0.2f);
			}
        }
        ui_battle.SetSpeedState();
        //播放对话
		if(mFightMapCvo.ForwardDialog > 0 && SingletonGeneric<FightContextVO>.Instance.storyStarNum <= 0)
		{
			yield return new WaitForSeconds(0.5f);
			bool dialogOver = false;
			UI_PlotTalking.ShowMessage(mFightMapCvo.ForwardDialog, 1, false, () =>
				{
					dialogOver = true;
				});
			while (!dialogOver)
			{
				yield return null;
			}
		}
        yield return new WaitForSeconds(0.5f);
        BattleStarEffect.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        
        Destroy(BattleStarEffect);
		
        foreach (FightHero f in EnemyFightHeroListFromIndex.Values)
        {
            Destroy(f.iniEffect);
        }
        foreach (FightHero f in member.Values)
        {
            f.slider_hp.gameObject.SetActive(true);
        }

        // Every packet that arrived during the intro has been queued. Clearing the flag here
        // starts playing them in order.
        processing = false;
        proc_fight_packet();

    }

	public bool battleGuideCheck()
	{
		// Returns true only when the player is level 1 and the battle is on one of the two map ids
		// listed.
		if (ClientDateBase.Instance().PlayerInfoData.Lv == 1)
		{
			if (Instance.data.mapId == 5110102 || Instance.data.mapId == 5210102)
			{
				return true;
			}
		}
		return false;
	}
}
