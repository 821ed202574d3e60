/*
 * Central loader for a Unity game: it turns asset names and config IDs into instantiated models,
 * effects and UI objects, and into rows read from CSV config tables. Synchronous prefab loads
 * mostly go through load_prefab and asynchronous ones through load_prefab_async, both backed by
 * LoaderManager with scene-scoped caching. Hero prefabs come from the bundle that
 * Session.GetHeroBundle returns, and effects come from Session.effects. Raw CSV sheets are cached
 * in csvMap by LoadCSV, while typed tables are fetched from LoaderManager.GetTable. Localized text
 * comes from LoadCSV_Language, which many readers here call. Background model loads are queued so
 * that only one runs at a time.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Msg;
using System.Linq;
using DataBaseSpace;
using DG.Tweening;

public partial class ResMan : SingletonGeneric<ResMan>
{
	public static bool IOLog = false;

	public const string PathUIBattleIcon = "BattleHall/";

	private string path_sprite = "Sprites/";
	private string path_ui = "UI/";
	private string pathFightArea = "Prefabs/FightArea/";
	private string pathFightHeroEffect = "";
	private string patEffect = "";
	private string patEffect_UI = "";

	#region 私有变量
	/// <summary>
	/// Cache of raw CSV sheets, keyed by a fixed prefix plus the file name with ".csv". LoadCSV
	/// adds entries and reads them back, so every later read of the same sheet returns the same
	/// CSVSheet instance.
	/// </summary>
	private Dictionary<string, CSVSheet> csvMap = new Dictionary<string, CSVSheet>();
	
	// 后台加载队列
	private Queue<string> playerList = new Queue<string>();
	/// <summary>
	/// Runs in step with playerList: each enqueue and dequeue of a model name is paired with one
	/// for its callback, so the two queues always hold the same number of items and the same order.
	/// </summary>
	private Queue<Action<GameObject>> playerCallbackList = new Queue<Action<GameObject>>();
	/// <summary>
	/// Busy flag for the background queue. While it holds a name, startLoadPlayer returns at once.
	/// It is cleared only after the current load's callback has run.
	/// </summary>
	private string loadingModelName;
	#endregion
	// 收藏界面寶石加成當前屬性和滿級屬性index對應裝備index
	private readonly string[] _gemPropertyIconPath = new string[]
	{
		string.Empty,
		string.Empty,
		string.Empty,
		"Hp",
		"Atk",
		"Def",
		"Matk",
		"Mdef",
		"Dodge",
		"Hit",
		"Crit",
		"Tough",
		"CritAdd",
		"CritRed",
		"AtkDamageAdd",
		"AtkDamageRed",
		"MatkDamageAdd",
		"MatkDamageRed",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"Speed",
	};


	#region 构造函数
	public ResMan ()
	{
	}
	#endregion
	#region 私有函数
	/// <summary>
	/// Loads a GameObject asset synchronously through LoaderManager with CacheType.Scene and
	/// returns the asset itself, not an instance. Callers instantiate it. The optional bundle is
	/// passed straight through.
	/// </summary>
	private GameObject load_prefab(string pathName,AssetBundle ab = null)
	{
        GameObject prefab = SingletonGeneric<LoaderManager>.Instance.LoadAsset<GameObject>(pathName, ab, CacheType.Scene);
		return prefab;
	}

    /// <summary>
    /// Async form of load_prefab. The LoaderManager callback's second argument is ignored, and the
    /// asset is cast to GameObject before it reaches the caller. The callback is invoked without a
    /// null check, so callers must always pass one.
    /// </summary>
    private void load_prefab_async(string pathName, Action<GameObject> callback, AssetBundle ab = null)
	{
        SingletonGeneric<LoaderManager>.Instance.LoadAssetAsync(ab, pathName, typeof(GameObject), (asset, _extramObject) =>
        {
            callback((GameObject)asset);
        }, null, CacheType.Scene, null);
	}

	#endregion

	#region 共用的公共方法
	/// <summary>
	/// 本地临时加载
	/// </summary>
	public GameObject LoadFigure_Player(string modelName)
	{
		// Loads the prefab from the hero bundle for this model name and returns a fresh instance
		// of it. Each call creates a new scene object.
		GameObject prefab = load_prefab(modelName,Session.GetHeroBundle(modelName));
		GameObject fighterModel = (GameObject)UnityEngine.Object.Instantiate(prefab);
		return fighterModel;
	}


	public GameObject LoadFigure_Player(int heroId)
	{
		// Resolves the model name from the hero table's HeroFightPrefab column and then defers to
		// the string overload.
		HeroCVO heroInfo = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>().Get(heroId);
		string modelName = heroInfo.HeroFightPrefab;
		return LoadFigure_Player(modelName);
	}

	public void LoadAsync_Figure_Player(string modelName, Action<GameObject> callback)
	{
		// Calls are serialized: the request is queued and the pump is started. If a load is
		// already running, the pump returns and picks this request up later.
		playerList.Enqueue(modelName);
		playerCallbackList.Enqueue(callback);
		startLoadPlayer();
	}

	void startLoadPlayer()
	{
		// A non-empty loadingModelName means a load is in flight, so the pump stops here. Only the
		// completion of the current load restarts it.
		if (!string.IsNullOrEmpty(loadingModelName))
			return;
		if (playerList.Count > 0)
		{
			loadingModelName = playerList.Dequeue();
			Action<GameObject> callback = playerCallbackList.Dequeue();
			// The callback receives the loaded prefab asset, not an instance, unlike
			// LoadFigure_Player. Completion is deferred through DelayHelper.AfterFrameDo with 2.
			// Then the busy flag is cleared and the pump is called again, which drains the queue
			// one item at a time. For example, three quick requests A, B and C load strictly as A,
			// then B, then C.
			load_prefab_async(loadingModelName, delegate(GameObject prefab)
			{
                DelayHelper.AfterFrameDo(2, () =>
                {
                    callback(prefab);
					loadingModelName = null;
					startLoadPlayer();
                });
			}, Session.GetHeroBundle(loadingModelName));
		}
	}
	

	/// <summary>
	/// 大厅和战斗等场景中示意用
	/// </summary>
	public Player LoadPlayer(PlayerVO info)
	{
		// A null info is logged and returns null instead of building a Player.
		if (info == null)
		{
			Debug.LogError("info is null!");
			return null;
		}
		HeroCVO heroInfo = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>().Get(info.heroId);
		string modelName = heroInfo.HeroFightPrefab;
		// No model is loaded here. The Player only gets the model name, its info and position, so
		// loading the model is left to Player itself.
		var go = new GameObject();
		var player = go.GetOrAddComponent<Player>();
		player.SetInfo(info);
		player.HeroModelName = modelName;
		player.position = info.position;
		// The new object is turned 165 degrees around the Y axis.
		player.gameObject.transform.Rotate(new Vector3(0, 165, 0));
		return player;
	}

	/// <summary>
	/// 加载野外怪物
	/// </summary>
	public Monster LoadMonster(EventCVO info)
	{
		//英雄形象的CSV预设名称
		string modelName = info.prefab;

		//英雄中文名
		string heroName = info.name;
		// dummyType and eventType are copied straight from the event row onto the Monster below.
		int dummyType = info.dummyType;
		int eventType = info.eventType;

		//根据modelName添加人物模型
		GameObject prefab = load_prefab(modelName,Session.GetHeroBundle(modelName));

		// The model is instantiated on its own and not parented to the holder object created next.
		// It is linked only through monster.Figure.
		GameObject fighterModel =(GameObject) UnityEngine.Object.Instantiate(prefab);


		//新建空对象 用来添加脚本和以及装人物形象
		GameObject fighterWorld = new GameObject();

		//用于给人物模型做相对位移
		fighterModel.transform.position = Vector3.zero;

		//为空对象添加他是人的脚本
		Monster monster = fighterWorld.GetOrAddComponent<Monster>();

		//角色形象
		monster.Figure = fighterModel;

		// A MonsterVO is built from the event row so that Monster.SetInfo gets its own value
		// object, not the raw config row.
		MonsterVO monsterVo = new MonsterVO(info);
		monster.SetInfo(monsterVo);
		monster.SetDummyType(dummyType);
		monster.HeroModelName = modelName;

		monster.EventType = eventType;

		monster.Name = heroName;
		return monster;
	}
    #endregion

	#region 战斗场景相关
	public void LoadFigure_FightHero(string heroFightPrefab, Action<GameObject> callback)
	{
		// Loads the model synchronously and hands it to the optional callback at once, so the
		// callback runs before this method returns.
		GameObject fighterModel = LoadFigure_Player(heroFightPrefab);
		if (callback != null)
            callback(fighterModel);
	}
    /// <summary>
    /// 给战斗英雄添加武器特效
    /// </summary>
    /// <param name="heroID">英雄id</param>
    /// <param name="goFigure">英雄比载体</param>
    public void setHeroSelfEffect(int heroID, GameObject goFigure, float scaleRatio, int layer = -1)
    {
        // The comment on the next line gives the config format for the weapon effect dictionary:
        // mount point type mapped to an effect prefab name.
        HeroCVO heroConfigItem = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroCTable>().Get(heroID);
        Dictionary<string, string> weaponEffect = heroConfigItem._HeroWeaponEffect;//统一管理武器特效 type$prefab|type2$prefab2
        TrackPoint trackPoint = goFigure.GetComponent<TrackPoint>();
        // A figure without a TrackPoint component gets no weapon effects, and nothing is logged.
        if (trackPoint == null)
        {
            return;
        }
        Dictionary<string, GameObject> effectPointList = trackPoint.effectPointList;
        // Each configured mount point type is looked up in the figure's TrackPoint. A type that
        // the model has no point for is logged, and the remaining entries still load.
        foreach (var item in weaponEffect.Keys)
        {
            if (effectPointList.ContainsKey(item))
            {
                GameObject point = effectPointList[item];
                string effectName;
                // Any scale below 1 switches to the "_small" variant of the effect. For example,
                // scaleRatio 0.8 turns a value X into X_small, while 1 or more keeps X.
                if (scaleRatio < 1)
                {
                    effectName = weaponEffect[item] + "_small";
                }
                else
                {
                    effectName = weaponEffect[item];
                }
                // Each effect loads asynchronously, so it appears on the figure later than this
                // method returns.
                LoadEffect_Async(effectName, point, scaleRatio, layer);
            }
            else
            {
                Logger.LogError("找不到挂载特效的路径");
            }
        }
    }
	/// <summary>
	/// 加载战斗英雄
	/// </summary>
	public FightHero LoadFightHero(FightObject info, Vector3 pos, Battlefield battlefield, float scaleRatio)
	{
        // Only one of these two gets filled, depending on info.monster. The branch below reads the
        // monster row if there is one and otherwise the hero row.
        C_MonsterInfo monsterConfigItem = null;
        C_HeroInFo heroConfigItem = null;
        if (info.monster)//怪物
        {
             monsterConfigItem = LoadCSV_MonsterInfo(info.heroId);
        }
        else
        {
             heroConfigItem = LoadCSV_HeroInfo(info.heroId);
        }

        // A missing row is only logged here. Building continues with whichever config object is
        // present.
        if (monsterConfigItem == null && heroConfigItem == null)
        {
            Debug.LogError("[LoadFightHero]" + (info.monster ? " (monster)" : " (hero)") + " id:" + info.heroId);
        }

        int DummyType = -1;
        string NameId = null;
        string HeroIcon = null;
        string HeroFightPrefab = null;
        string HeroPanelPrefab = null;
        if (monsterConfigItem != null)
        {
            DummyType = monsterConfigItem.DummyType;
            NameId = monsterConfigItem.NameId;
            HeroIcon = monsterConfigItem.HeroIcon;
            HeroFightPrefab = monsterConfigItem.HeroFightPrefab;
            HeroPanelPrefab = monsterConfigItem.HeroPanelPrefab;
        }
        else
        {
            DummyType = heroConfigItem.DummyType;
            NameId = heroConfigItem.NameId;
            HeroIcon = heroConfigItem.HeroIcon;
            HeroFightPrefab = heroConfigItem.HeroFightPrefab;
            HeroPanelPrefab = heroConfigItem.HeroPanelPrefab;
        }

        GameObject fighterModel = LoadFigure_Player(HeroFightPrefab);
        // The model's existing local scale is multiplied rather than replaced. For example, a
        // prefab at 2 with scaleRatio 0.5 ends at 1.
        fighterModel.transform.localScale = fighterModel.transform.localScale * scaleRatio;
        if(!info.monster)
        { 
            // Weapon effects are attached only for heroes, not monsters. The same scaleRatio is
            // passed, so shrunken heroes get the small effect variants.
            setHeroSelfEffect(info.heroId, fighterModel, scaleRatio);
        }
        GameObject fighterWorld = new GameObject();
        // The holder object gets a collider enabled through its physics extension. The model and
        // the holder are both placed at pos, but the model is not parented to the holder.
        fighterWorld.GetPhysicExt().SetCollider(true);
        fighterWorld.transform.position = pos;
        fighterModel.transform.position = pos;
        FightHero hero = fighterWorld.GetOrAddComponent<FightHero>();
        hero.Figure = fighterModel;
        hero.HeroName = NameId;
        hero.DummyType = DummyType;
        hero.HeroIconName = HeroIcon;
        hero.HeroFightModelName = HeroFightPrefab;
        hero.HeroIcon3DName = HeroPanelPrefab;
        // SetInfo runs last, after Figure and the name and icon fields are assigned, so it can see
        // them.
        hero.SetInfo(info);

        return hero;
		
	}

    /// <summary>
    /// 阵容转生的光环
    /// </summary>
    public GameObject LoadSwicthRoles()
    {
        // Loads the "SwicthRoles" prefab from the hero bundle and returns a new instance of it.
        GameObject prefab = load_prefab("SwicthRoles", Session.GetHeroBundle("SwicthRoles"));
        return GameObject.Instantiate(prefab) as GameObject;
    }

	/// <summary>
	/// The instance is renamed to the asset name so that it can be found by that name later.
	/// </summary>
	public GameObject Load3DIcon_Battlefield(string name)
	{
        GameObject prefab = load_prefab(name , Session.GetHeroBundle(name));
		GameObject go = (GameObject)GameObject.Instantiate (prefab);
		go.name = name;
		return go;
	}

	public GameObject Load3DPrefab(int heroid , Transform parentTrans , Vector3 scale , int effectLayer = -1 , bool showWeaponEffect = true)
	{
		// Synchronous counterpart of Load3DPrefab_Async. Both share Set3DPrefab, so they produce
		// the same result and differ only in timing.
		C_HeroInFo heroConfigItem = LoadCSV_HeroInfo(heroid);
		GameObject prefab = load_prefab(heroConfigItem.HeroFightPrefab , Session.GetHeroBundle(heroConfigItem.HeroFightPrefab));
		return Set3DPrefab(heroConfigItem , prefab , parentTrans , scale , effectLayer , showWeaponEffect);
	}

	public void Load3DPrefab_Async(int heroid , Transform parentTrans , Action<GameObject> callback , Vector3 scale , int effectLayer = -1 , bool showWeaponEffect = true)
	{
		C_HeroInFo heroConfigItem = LoadCSV_HeroInfo (heroid);

        // Requests the hero's fight prefab from its hero bundle. The instance is built inside the
        // completion callback, and the optional callback gets the finished object.
        SingletonGeneric<LoaderManager>.Instance.LoadAssetAsync(Session.GetHeroBundle(heroConfigItem.HeroFightPrefab), heroConfigItem.HeroFightPrefab, typeof(GameObject), (asset, index) =>
        {
            GameObject go = Set3DPrefab(heroConfigItem, (GameObject)asset, parentTrans, scale, effectLayer, showWeaponEffect);
            if (callback != null)
                callback(go);
        }, null, CacheType.Scene, null);
	}

	private GameObject Set3DPrefab(C_HeroInFo info , GameObject prefab , Transform parentTrans , Vector3 scale , int effectLayer = -1 , bool showWeaponEffect = true)
	{
		// Common build step for the 3D hero previews: instantiate the prefab, name it after the
		// hero's NameId, optionally parent it, then scale it.
		GameObject go = (GameObject)GameObject.Instantiate (prefab);
		go.name = info.NameId;
		if (parentTrans != null) {
			// Passing false to SetParent keeps the prefab's local position, rotation and scale
			// under the new parent instead of preserving world placement.
			go.transform.SetParent (parentTrans , false);
		}
		// Vector3.one counts as "leave the prefab scale alone", so the prefab's own scale is kept
		// unless a different value is passed.
		if (scale != Vector3.one) {
			go.transform.localScale = scale;
		}
		if (showWeaponEffect) {
			// A scale ratio of 1 is passed, so previews always use the full-size weapon effects,
			// never the "_small" ones.
			setHeroSelfEffect (info.Id, go, 1, effectLayer);
		}
		return go;
	}
	#endregion

	#region 特效相关
	public GameObject Load_FightArea(string name)
	{
		// No bundle is passed, so load_prefab receives a null bundle for fight areas.
		GameObject prefab = load_prefab(pathFightArea + name);
		GameObject fightArea = (GameObject)UnityEngine.Object.Instantiate(prefab);
		fightArea.name = name;
		return fightArea;
	}

	public GameObject LoadEffect_FightHero(string name)
	{
        GameObject prefab = load_prefab(pathFightHeroEffect + name, Session.effects);
		GameObject effectModel = (GameObject)UnityEngine.Object.Instantiate(prefab);
		// Render order is sorted before the effect is returned, and the "EFFECT::" prefix marks
		// effect instances by name.
		RenderOrderUtil.SortEffectRenderOrder(effectModel);
		effectModel.name = "EFFECT::" + name;
		return effectModel;
	}

    public void PreloadEffect_FightHero(string name)
    {
        // Only the load is performed. The returned asset is not instantiated or kept here.
        GameObject prefab = load_prefab(pathFightHeroEffect + name, Session.effects);
    }

	public GameObject LoadEffect_Scene(string name)
	{
        // Same pattern as LoadEffect_FightHero, but with a different path prefix and no
        // render-order sorting.
        GameObject prefab = load_prefab(patEffect + name, Session.effects);
		GameObject effectModel = (GameObject)UnityEngine.Object.Instantiate (prefab);
		effectModel.name = "EFFECT::" + name;
		return effectModel;
	}
	
	public GameObject LoadEffect_UI(string name)
	{
		GameObject prefab = load_prefab(patEffect_UI + name, Session.effects);
		GameObject effectModel = (GameObject)UnityEngine.Object.Instantiate (prefab);
		effectModel.name = "EFFECT::" + name;
		return effectModel;
	}

	public GameObject LoadEffect_Mouse(string name)
	{
		// Mouse effects are loaded by bare name with no path prefix and no bundle.
		GameObject prefab = load_prefab(name);
		GameObject effectModel = (GameObject)UnityEngine.Object.Instantiate(prefab);
		effectModel.name = "EFFECT::" + name;
		return effectModel;
	}

    public void LoadEffect_Async(string effectName, GameObject point,float scaleRatio,int layer = -1)
    {
        // Runs when the async load finishes. Unity's overloaded bool check treats a destroyed or
        // null asset as missing, in which case it logs and builds nothing.
        Action<GameObject> callBack=new Action<GameObject>((asset) => {
            if (!asset)
            {
                Logger.LogError(effectName+" 资源不存在");
                return;
            }
            GameObject effect = UnityEngine.Object.Instantiate(asset) as GameObject;
            effect.name = "EFFECT::" + effectName;
            // The mount point may have been destroyed while the load was pending, for example when
            // the hero is removed. The Unity null check catches that, and the fresh instance is
            // destroyed instead of being left in the scene root.
            if (point == null)
            {
                UnityEngine.Object.Destroy(effect);
                return;
            }

            // Parenting with false keeps the prefab's local offsets relative to the mount point.
            effect.transform.SetParent(point.transform, false);
            // -1 means "keep the prefab's layers". Any other value is applied to every transform
            // in the effect, including inactive children, because GetComponentsInChildren is
            // called with true.
            if (layer != -1)
            {
                Transform[] childs = effect.GetComponentsInChildren<Transform>(true);
                foreach (Transform item in childs)
                {
                    item.gameObject.layer = layer;
                }
            }
        });
        load_prefab_async(effectName, callBack , Session.effects);
    }
	#endregion

	#region UI相关

	public Sprite LoadSprite(string name)
	{
        // Sprites are stored as prefabs that carry a SpriteRenderer. The sprite is read from that
        // renderer, and a missing prefab gives null.
        GameObject prefab = load_prefab(path_sprite + name);
		if (prefab != null)
		{
			return prefab.GetComponent<SpriteRenderer>().sprite;
		}
		return null;
	}

    public void LoadSpreiteAsync(string name, UnityEngine.UI.Image image, Action<string> callback = null)
    {
        // The image is hidden while the sprite loads, so the old sprite is not shown in the
        // meantime. The Unity bool cast skips images that are already destroyed.
        if (image != null ? (bool)image : false)
        {
            image.enabled = false;
        }
		// The image is re-checked inside the callback. If it is null by then, the sprite is
		// dropped and the optional callback is not invoked either.
		SingletonGeneric<LoaderManager>.Instance.LoadSprite_Async(name, (index, sprite) =>
        {
			if (image != null)
            {
                image.sprite = sprite;
                image.enabled = true;
                if (callback != null)
                    callback(name);
            }
        }, null, 0);
    }

    
	public Sprite LoadIcon_Hero(string name)
	{
        // Hero, skill and buff icons follow the same pattern: a fixed subfolder of Sprites/Icon/,
        // then the SpriteRenderer's sprite, or null when the prefab is missing.
        GameObject prefab = load_prefab("Sprites/Icon/" + "HeroIcon/" + name);
		if (prefab == null)
		{
			return null;
		}
		return prefab.GetComponent<SpriteRenderer>().sprite;
	}

    public Sprite LoadIcon_Skill(string name)
    {
        GameObject prefab = load_prefab("Sprites/Icon/" + "SkillIcon/" + name);
        if (prefab == null)
        {
            return null;
        }
        return prefab.GetComponent<SpriteRenderer>().sprite;
    }

    public Sprite LoadIcon_Buff(string name)
    {
        GameObject prefab = load_prefab("Sprites/Icon/" + "BuffIcon/" + name);
        if (prefab == null)
        {
            return null;
        }
        return prefab.GetComponent<SpriteRenderer>().sprite;
    }

	public Sprite LoadIcon_Number(string name)
	{
        // Number sprites come from Sprites/Number/ and follow the same null-on-missing rule.
        GameObject prefab = load_prefab("Sprites/Number/" + name);
		if (prefab != null)
		{
			return prefab.GetComponent<SpriteRenderer>().sprite;
		}
		return null;
	}

    //根据CSV的颜色枚举类型
    public void LoadHeroFrameColor(int herocolor, UnityEngine.UI.Image image)
    {
        string imageName = null;
        // Maps the CSV colour code to a frame name: 1 green, 2 blue, 3 purple, 4 red, 5 golden.
        // For example, 3 gives "Sprites/HeroIconFrame/purple". Any other code leaves the name
        // unset, so the path ends at the folder.
        switch (herocolor)
        {
            case 1: imageName = "green"; break;
            case 2: imageName = "blue"; break;
            case 3: imageName = "purple"; break;
            case 4: imageName = "red"; break;
            case 5: imageName = "golden"; break;
        }
        imageName = "Sprites/" + "HeroIconFrame/" + imageName;
        // This path already contains "Sprites/" because it goes to LoaderManager's sprite loader,
        // not through LoadSprite's prefix.
        LoadSpreiteAsync(imageName, image);
    }

    public Sprite LoadHeroFrameRectColor(int herocolor)
    {
        Sprite heroFrameImage = null;
        string imageName = string.Empty;
        // Same colour codes as LoadHeroFrameColor, but a different folder, and it loads
        // synchronously. Code 4 resolves through LoadSprite to "Sprites/IconFrame/red".
        switch (herocolor)
        {
            case 1: imageName = "green"; break;
            case 2: imageName = "blue"; break;
            case 3: imageName = "purple"; break;
            case 4: imageName = "red"; break;
            case 5: imageName = "golden"; break;
        }
        heroFrameImage = LoadSprite("IconFrame/" + imageName);
        return heroFrameImage;
    }

	public Sprite[] LoadSpriteArrarys__Emoji(string pathName)
	{
		// Emoji arrays bypass LoaderManager and read every prefab under the path from Resources.
		// The output array has one sprite per prefab, in the order LoadAll returns them.
		GameObject[] prefab = Resources.LoadAll<GameObject>(pathName);
		if (prefab == null) {
			Debug.LogError("[prefab] can't found prefab: "+pathName);
			return null;
		}
		Sprite[] sprites = new Sprite[prefab.Length];
		for (int i = 0; i < prefab.Length; i++)
		{
			sprites[i] = prefab[i].GetComponent<SpriteRenderer>().sprite;
		}

		return sprites;
	}

	/// <summary>
	/// Single emoji sprites do go through load_prefab under this folder, unlike the array loader
	/// above.
	/// </summary>
	private const string PathEmoji = "Sprites/Expression/";
	public Sprite LoadSprite__Emoji(string name)
	{
        GameObject prefab = load_prefab(PathEmoji + name);
		if (prefab != null)
		{
			return prefab.GetComponent<SpriteRenderer>().sprite;
		}
		return null;
	}

	// 寶石加成當前屬性和滿級屬性index對應裝備index
	/// <summary>
	/// 寶石加成當前屬性和滿級屬性
	/// </summary>
	/// <returns>The property sprite.</returns>0寶石 1裝備,寶石開啟界面需要其他標題圖片
	/// <param name="type">Type.</param>
	/// <param name="content">Content.</param>
	public Sprite GetPropertySprite_0Gem_1Equip(int type ,int content = 1)
	{
		// content 0 picks a gem icon by indexing _gemPropertyIconPath with type, so type must be
		// between 0 and 22. For example, type 4 loads "Sprites/Icon/GemIcon/Atk". Any other
		// content value builds a language-specific path ending in "/109001_" plus the type.
		Sprite _property = null;
		if (content == 0) {
			_property = LoadSprite ("Icon/GemIcon/" + _gemPropertyIconPath [type]);
		} else {
			_property = LoadSprite (SingletonGeneric<ResMan>.Instance.LoadCSV_Languagepath ((int)ClientDateBase.Instance ().ClientLanguageEnum) + "/109001_"+type);
		}
		return _property;
	}

    public bool IsNotExistUI(string name)
    {
		GameObject obj = null;
		// Returns true when no object with this name is found, or when the one found is inactive.
		obj = GameObject.Find(name);
		return obj == null || obj.activeSelf == false;
    }

	/// <summary>
	/// 加载UI层场景预设
	/// </summary>
	public GameObject LoadUIScence(string name)
	{
        // The mounted scene prefab is deactivated before it is cloned, so the clone also starts
        // inactive and callers decide when to show it. Note that this changes the active state of
        // the source prefab itself.
        GameObject prefabScence = SingletonGeneric<LoaderManager>.Instance.Load_MountScene(name);
		prefabScence.SetActive(false);
		GameObject tempScene = (GameObject)UnityEngine.Object.Instantiate(prefabScence);
		return tempScene;
	}

	public Canvas LoadCanvas(string name , int sortoder = 0 , int cameraDepth = 0)
	{
		GameObject tempUI = null;
        GameObject prefab =  load_prefab(path_ui + name);
		tempUI = (GameObject)UnityEngine.Object.Instantiate (prefab);
        // Every canvas created here gets a Tool_CanvasScaler. The prefab must already have a
        // Canvas component, because its sorting order is set without a null check.
        tempUI.GetOrAddComponent<Tool_CanvasScaler>();
		tempUI.name = name;

		Canvas canvas = tempUI.GetComponent<Canvas>();
		canvas.sortingOrder = sortoder;
		// Camera depth is applied only to canvases that have a world camera. Overlay canvases
		// without one ignore cameraDepth.
		if(canvas.worldCamera != null)
			canvas.worldCamera.depth = cameraDepth;
		return canvas;
	}

    public MessageBox LoadMessageBox()
    {
		// An existing message box canvas is reused by name, and one is created with sorting order
		// 20 only if none is found. A new box instance is still added on every call.
		GameObject canvas = GameObject.Find("Canvase_MessageBox");
        if (canvas == null)
        {
			canvas = LoadCanvas("Canvase_MessageBox", 20).gameObject;
        }
        GameObject prefab = load_prefab(path_ui + "UI_MessageBox");
        GameObject box = (GameObject)GameObject.Instantiate(prefab);
		box.name = "UI_MessageBox";
		box.transform.SetParent(canvas.transform, false);
        box.transform.localScale = Vector3.one;
		// The box is returned inactive. The caller fills it in and shows it.
		box.SetActive(false);
		return box.GetComponent<MessageBox>();
    }

    public GameObject LoadSmallLoading(string name)
    {
		// A new loading canvas with sorting order 10 is created on every call. The method returns
		// that canvas, not the named UI placed inside it.
		GameObject canvas = LoadCanvas("Canvas_Loading", 10).gameObject;
        GameObject prefab = load_prefab(path_ui + name);
        GameObject tempUI = null;
        tempUI = (GameObject)GameObject.Instantiate(prefab);
        tempUI.name = name;
        tempUI.transform.SetParent(canvas.transform, false);
        return canvas;
    }

	public GameObject Load_NameLabelCanvas(bool isTownNameLabe)
    {
        // Town labels use "Canvas_NameLabel2". Other labels use "Canvas_NameLabel", and that
        // canvas is moved to x = -3000.
        string label = isTownNameLabe ? "Canvas_NameLabel2" : "Canvas_NameLabel";
        GameObject tempLable = LoadCanvas(label,0).gameObject;
        if (!isTownNameLabe)
        {
            tempLable.transform.position = new Vector3(-3000, 0, 0);
        }

        if (tempLable == null)
        {
            Logger.LogError("Instantiate A Null NameLable");
        }
        return tempLable;
    }
	/// <summary>
	/// 加载NameLabel(用于场景里人物顶上的名字)
	/// </summary>
	/// <param name="name"></param>
    public GameObject Load_NameLabel(string name, bool isBattle = false,bool worldPosStays=false)
    {
        GameObject tempUI = null;
		// The isBattle flag selects which name label root UIManager returns. With no root, the
		// error is logged and null is returned before anything is loaded.
		UINameLableManager.NameLableType type = isBattle ? UINameLableManager.NameLableType.Battle : UINameLableManager.NameLableType.Town;

        GameObject nameLabel = UIManager.Instance.GetNameLable(type);
        if(nameLabel == null)
        {
            Logger.LogError("NameLable is null");
            return null;
        }
        GameObject prefab = load_prefab(path_ui + name);
        tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
        tempUI.name = name;
		// Labels go under the root's "Labels" child and start inactive, so they stay hidden until
		// their owner shows them.
		tempUI.transform.SetParent(nameLabel.transform.Find("Labels"),worldPosStays);
        tempUI.SetActive(false);
        return tempUI;
    }

	public GameObject LoadUI(string name,bool worldPosStays = false,bool isCanvasOverLay = true)
	{
        Logger.Log("LoadUI:" + name);
		GameObject tempUI = null;
        GameObject prefab = load_prefab(path_ui + name);
		tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
		tempUI.name = name;
        // The parent is either the overlay canvas or the camera canvas from UINewManager. Scale is
        // then reset to one, because reparenting with worldPosStays true can change it.
        Transform root = (isCanvasOverLay) ? UINewManager.OverLayCanvas.transform : UINewManager.CameraCanvas.transform;
        tempUI.transform.SetParent(root.transform, worldPosStays);
        tempUI.transform.localScale = Vector3.one;
		// LoadUI returns inactive windows. Callers activate them when ready, and the generic
		// overload below relies on the same object.
		tempUI.SetActive(false);
		return tempUI;
	}

	public UI_T LoadUI<UI_T>(string name,bool worldPosStays = false,bool isCanvasOverLay = true)
	{
        GameObject ui = LoadUI(name, worldPosStays, isCanvasOverLay);
		// Returns the requested component type from the freshly loaded window. If the prefab lacks
		// that component, GetComponent gives no match and the window is still created.
		return ui.GetComponent<UI_T>();
	}

	public void LoadUI_Async(string name,Action<GameObject> callback = null,bool worldPosStays = false,bool isCanvasOverLay = true)
	{
        // Async twin of LoadUI with the same parenting, scale reset and inactive start. The
        // optional callback gets the instance once it is built.
        load_prefab_async(path_ui + name, delegate(GameObject prefab)
        {
            GameObject tempUI =(GameObject) UnityEngine.Object.Instantiate(prefab);
            tempUI.name = name;
            Transform root = (isCanvasOverLay) ? UINewManager.OverLayCanvas.transform : UINewManager.CameraCanvas.transform;
            tempUI.transform.SetParent(root, worldPosStays);
            tempUI.transform.localScale = Vector3.one;
            tempUI.SetActive(false);
            if (callback != null)
                callback(tempUI);
        });
	}

    /// <summary>
    /// 加载引导UI层
    /// </summary>
    /// <param name="name"></param>
    public Canvas LoadCanvasGuide_Sync(string name)
    {
        GameObject ui = null;
		// Guide canvases are singletons by name: an existing one is reused, otherwise one is
		// instantiated. It is left unparented at the scene root.
		ui = GameObject.Find (name);
		if (ui == null) {
            GameObject prefab = load_prefab(path_ui + name);
			ui = (GameObject)UnityEngine.Object.Instantiate(prefab);
			ui.name = name;
		}
		return ui.GetComponent<Canvas>();
    }

    #region 战斗UI相关
    /// <summary>
    /// 为战斗中的英雄加载护盾数字
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="num"></param>
    public void LoadUI_Battle_ShieldNum(FightHero hero, int num,int maxNum)
    {
        const string numberUI = "Number_shield_num";
        // The battle number popups below all load asynchronously, skip silently if the prefab is
        // missing, and attach to the hero's NameLabel.
        load_prefab_async(path_ui + numberUI, delegate(GameObject prefab)
        {
            if (prefab != null)
            {
                GameObject tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
                tempUI.GetComponent<Tool_ShieldNumber>().SetShieldNumber(num, maxNum);
                tempUI.transform.SetParent(hero.NameLabel.transform, false);
                // Moving the popup to the last sibling draws it above the label's other children,
                // because later UI siblings render on top.
                tempUI.transform.SetAsLastSibling();
            }
        });
    }

	//combo 连击数
    public void LoadUI_Battle_BloodNum(FightHero hero, int num, bool isAdd , int combo = 0 , bool crit = false)
    {
        string numberUI;
        // The prefab name is built in two steps. combo 0 with crit gives "Number_blood_num_crit",
        // and combo 3 without crit gives "Number_combo_num". Negative combo values are treated
        // like 0.
        if (combo <= 0)
        {
            numberUI = "Number_blood_num";
        }
        else
        {
            numberUI = "Number_combo_num";
        }
        if (crit == true)
        {
            numberUI = numberUI + "_crit";
        }
        load_prefab_async(path_ui + numberUI, delegate(GameObject prefab)
        {
            if (prefab != null)
            {
				GameObject tempUI = UnityEngine.Object.Instantiate(prefab) as GameObject;
				// combo is also forwarded to Tool_BloodNumber, which receives the same value that
				// chose the prefab.
				tempUI.GetComponent<Tool_BloodNumber>().SetBloodNumber(num, isAdd , combo);
                tempUI.transform.SetParent(hero.NameLabel.transform, false);
                tempUI.transform.SetAsLastSibling();
            }
        });
    }

    public void LoadUI_Battle_MPNum(FightHero hero, int num,bool isAdd)
    {
        const string numberUI = "Number_mana_num";
        load_prefab_async(path_ui + numberUI, delegate(GameObject prefab)
        {
            if (prefab != null)
            {
                GameObject tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
                // Mana numbers reuse the Tool_BloodNumber component through SetMagicNumber rather
                // than a separate script.
                tempUI.GetComponent<Tool_BloodNumber>().SetMagicNumber(num,isAdd);
                tempUI.transform.SetParent(hero.NameLabel.transform, false);
                tempUI.transform.SetAsLastSibling();
            }
        });
    }
   
    public void LoadUI_Battle_Miss(FightHero hero)
    {
        const string missUI = "BattleWord_Dodge";
        load_prefab_async(path_ui + missUI, delegate(GameObject prefab)
        {
            if (prefab != null)
            {
                GameObject tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
                // The popup is first placed under NameLabel with local offsets and then moved up
                // to NameLabel's parent. The second SetParent keeps world position by default, so
                // it keeps the spot without following the label's sibling order.
                tempUI.transform.SetParent(hero.NameLabel.transform, false);
				tempUI.transform.SetParent(hero.NameLabel.transform.parent);
            }
        });
    }

    public void LoadUI_Battle_BuffTip(FightHero hero, string buffword,int buffwordType)
    {
        const string buffUI = "BattleWord_Buff";
        load_prefab_async(path_ui + buffUI, delegate(GameObject prefab)
        {
            if (prefab != null)
            {
                GameObject tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
                // The buff text and its type are set on the script before parenting, so they are
                // in place when the popup joins the label.
                Buff_Tips script = tempUI.GetComponent<Buff_Tips>();
                script.BuffString = buffword;
                script.BuffType = buffwordType;
                tempUI.transform.SetParent(hero.NameLabel.transform, false);
                tempUI.transform.SetAsLastSibling();
            }
        });
    }

    public void LoadUI_Battle_FlyLabel(FightHero hero,string prefabName)
    {
        // Generic fly-text loader: any prefab under UI/ is attached to the hero's label, with no
        // extra setup.
        load_prefab_async(path_ui + prefabName, delegate(GameObject prefab)
        {
            if (prefab != null)
            {
                GameObject tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
                tempUI.transform.SetParent(hero.NameLabel.transform, false);
            }
        });
    }

	#endregion

	#endregion

	#region 策划配表相关

    #region CSV相关

	public void LoadCSV_Http(string url,  Action<CSVSheet, string> callback)
	{
		// With no callback there is nobody to receive the result, so no request is made.
		if (callback == null)
		{
			return;
		}

		AssetLoader.Instance.HttpGetText(url, delegate(string str, string err) {
			CSVSheet csv = null;
			// Parsing happens only when the error is null or empty, using "ID" as the key column.
			// On an error the callback gets a null sheet along with the error text.
			if(err == string.Empty || err == null)
			{
				csv = CSVSheet.LoadString(str, "ID");
			}

			callback(csv, err);
		});
	}

    /// <summary>
    /// 读取CSV，并加入缓存
    /// </summary>
    /// <param name="csvName">路径传入StreamingAssetsPath下的全路径</param>
    /// <returns></returns>
    public CSVSheet LoadCSV(string csvName)
    {
		// Adds ".csv" only when the name contains it nowhere. So "Errorcode" becomes
		// "Errorcode.csv", and both spellings share the key "$$csv$file$Errorcode.csv" and the
		// same cache entry.
		if (!csvName.Contains (".csv")) {
			csvName = csvName + ".csv";
		}
		string key = "$$csv$file$" + csvName;
		if (!csvMap.ContainsKey(key))
		{
			// Only the first request for a name reaches LoaderManager. The result is stored as
			// returned, and every later call is served from csvMap.
			CSVSheet sheet = SingletonGeneric<LoaderManager>.Instance.LoadCSV(csvName);
			csvMap.Add(key, sheet);
			Logger.Log("Cache CSV:" + csvName);
		}
        return csvMap[key];
    }
    #endregion
    #region 错误码相关
    /// <summary>
    /// 错误码数据读取
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public string LoadCSV_ErrorInfo_String(int errorCode)
    {
        CSVSheet csv = LoadCSV("Errorcode");
        if (!csv.ContainsKey(errorCode.ToString()))
        {
            // Unknown codes give a readable fallback with the hex value. For example, 1234 gives
            // "ErrorCode: 1234 (0x4d2)". Negative codes print in two's complement, so -1 shows as
            // 0xffffffff.
            return "ErrorCode: " + errorCode + " (0x" + Convert.ToString(errorCode, 16) + ")";
        }

        CSVRow row = csv[errorCode.ToString()];
        string des = row.Get("ErrorDes");
        // The ErrorDes column holds a language ID, not display text, so it goes through
        // LoadCSV_Language.
        return LoadCSV_Language(des);
    }

    public bool LoadCSV_ErrorInfo_NeedShow(int errorCode)
    {
        CSVSheet csv = LoadCSV("Errorcode");
        if (!csv.ContainsKey(errorCode.ToString()))
        {
            return false;
        }
        CSVRow row = csv[errorCode.ToString()];
        // A FeedbackleType above 0 means the error should be shown. Codes missing from the sheet
        // report false.
        int show = row.GetInt("FeedbackleType");
        return show > 0;
    }
    #endregion
    #region 技能信息
    public SkillInfo LoadCSV_SkillInfo(int id)
    {
        // The skill, skill show and buff readers treat negative IDs as "none" and return null.
        // Zero and positive IDs build a new object and let it read its own row.
        if (id < 0)
        {
            return null;
        } 
        SkillInfo skill = new SkillInfo();
        skill.InitSkillCVOData(id);

        return skill;
    }
    public SkillShowInfo LoadCSV_SkillShow(int id)
    {
        if (id < 0)
        {
            return null;
        }
        SkillShowInfo show = new SkillShowInfo();
        show.SetInfo(id);
        return show;
    }

    public SkillElementInfo LoadCSV_BuffInfo(int id)
    {
        if (id < 0)
        {
            return null;
        }
        SkillElementInfo info = new SkillElementInfo();
        info.SetInfo(id);
        return info;
    }
    #endregion

    #region 英雄相关
    public int LoadCSV_HeroExp(int level)
    {
		// Looks up the level's row in the hero experience table and returns UpgradeExp from it.
		HeroExpCVO row = SingletonGeneric<LoaderManager>.Instance.GetTable<HeroExpCTable>().Get(level);
        return row.UpgradeExp;
    }
    public C_HeroInFo LoadCSV_HeroInfo(int heroId)
	{
        // A new C_HeroInFo is created on each call and fills itself from the hero config, so
        // callers never share one instance.
        C_HeroInFo hero=new C_HeroInFo();
        hero.InitHeroCVOData(heroId);
		return hero;
    }
    #endregion
    #region 装备
    public EquipInFo LoadCSV_EquipInfo(int id)
    {
        EquipInFo equip = new EquipInFo();

		// The item ID is passed together with a second argument of 1 to the equipment object's
		// initializer.
		equip.InitCvo_Data(id,1);   
        return equip;
    }

    public int GetSuccinctMaxValueByProperyId(int succinctLibrary, int propertyId) {
		// Reads MaxValue from the row matching both the library type and the property ID.
		return SingletonGeneric<LoaderManager>.Instance.GetTable<SuccinctLibraryCTable>().GetDataBySuccinctType_PropertyId(succinctLibrary, propertyId).MaxValue;
    }
    #endregion

    #region 商店相关
    /// <summary>
    /// 读取商店道具信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ShopItemCVO LoadCSV_ShopItemInfo(int id)
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<ShopItemCTable>().Get(id);
    }

    /// <summary>
    /// 根据shopId 和 itemId查询唯一一条记录
    /// </summary>
    /// <param name="shopid"></param>
    /// <param name="itemid"></param>
    /// <returns></returns>
    public ShopItemCVO LoadCSV_ShopItemInfo__ByItemId(int shopid, int itemid)
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<ShopItemCTable>().GetMultipleKey__ShopID_ItemId(shopid, itemid);
    }

    public int LoadCSV_ChapterShop__TotalCount()
    {
        // Collects ClientTable from every type-1 shop row and returns the largest value. LINQ Max
        // throws on an empty list, so at least one such row must exist.
        var shoplist = SingletonGeneric<LoaderManager>.Instance.GetTable<ShopItemCTable>().GetShopType__TotalShopList(1);
        List<int> orderList = new List<int>();
        for (int i = 0; i < shoplist.Count; i++)
        {
            orderList.Add(shoplist[i].ClientTable);
        }
        return orderList.Max();
    }

    /// <summary>
    /// 读取商店类型信息
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    public List<ShopItemCVO> LoadCSV_TotalShopListByShopType(int shopId)
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<ShopItemCTable>().GetShopType__TotalShopList(shopId);
    }

    /// <summary>
    /// 读取商店类型信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ShopCVO LoadCSV_ShopInfo(int id)
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<ShopCTable>().Get(id);
    }
    #endregion

    #region 福利大厅
    /// <summary>
    /// 加载的配表数据 7日签到
    /// </summary>
    /// <returns></returns>
    public List<C_Welfare_SignInfo> LoadCSV_WelfareHallInfo()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<SignCTable>().GetAllData();
    }
    int JudgeCurrentMonthTotalDays(int month)
    {
        int total = 0;
        // The year comes from the client's real system time, so February follows the current year.
        // The Gregorian rule applies: a year divisible by 4 but not by 100, or divisible by 400,
        // gives 29.
        int year = ClientTimeData.GetRealSystemTime().Year;
        if (month == 2)
        {
            if (((year % 4 == 0) && (year % 100 != 0)) || (year % 400 == 0))
            {
                total = 29;
            }
            else
            {
                total = 28;
            }
        }
        else if (month == 1 || month == 3 || month == 5 || month == 7 || month == 8 || month == 10 || month == 12)
        {
            total = 31;
        }
        else
        {
            total = 30;
        }
        return total;
    }

    /// <summary>
    /// 加载的配表数据 七日豪华签到
    /// </summary>
    /// <returns></returns>
    public Welfare_SevenDayGiftInfo LoadCSV_Welfare_SevenDayGiftInfoById(int id)
    {
        // The seven-day gift, activity, item, VIP, army help, tower, NPC, story and recharge
        // readers use the same pattern: create a new info object and let SetInfo (or a similar
        // method) fill it from its table.
        Welfare_SevenDayGiftInfo info = new Welfare_SevenDayGiftInfo();
        info.SetInfo(id);
        return info;
    }

    /// <summary>
    /// 加载badge数据内容
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Welfare_ActivityInfo LoadCSV_welfarehallList(int id)
    {
        Welfare_ActivityInfo info = new Welfare_ActivityInfo();
        info.SetInfo(id);
        return info;
    }

    /// <summary>
    /// 加载嘉年华的配表数据
    /// </summary>
    /// <returns></returns>
    public List<C_Welfare_CarnivalInfo> LoadCSV_Activity_CarnivalInfo(int day)
    {
        List<C_Welfare_CarnivalInfo> list = SingletonGeneric<LoaderManager>.Instance.GetTable<CarnivalCTable>().GetDataByDay(day);
        // Stamps live progress onto each day's rows by matching the condition key to the row Id.
        // The rows are changed in place, so the list returned carries the current values. If
        // several conditions share a key, the last one wins.
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < ClientDateBase.Instance().ActivityData.WelfareCarnivalData.CurrentyCondition.Count; j++)
            {
                if (ClientDateBase.Instance().ActivityData.WelfareCarnivalData.CurrentyCondition[j].key == list[i].Id)
                {
                    list[i].SyncCurrentValue(ClientDateBase.Instance().ActivityData.WelfareCarnivalData.CurrentyCondition[j].value);//添加当前进度
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 加载每日充值的配表数据
    /// </summary>
    /// <returns></returns>
    public List<C_Welfare_ReChargeInfo> LoadCSV_Activity_TotalChargeInfo(int type)
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<Welfare_RechargeCTable>().GetAllDataByTotalType(type);
    }
    #endregion

    #region 道具相关信息
    /// <summary>
    /// 读取道具信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public C_ItemInfo LoadCSV_ItemInfo(int id)
    {
        C_ItemInfo item = new C_ItemInfo();
        item.SetItemCvo(id);
        return item;
    }
    /// <summary>
    /// 根据类型和branchtype读取唯一的一条道具数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="smallType"></param>
    /// <returns></returns>
    public C_ItemInfo LoadCSv_ItemInfoByType(int type, int smallType)
    {
        // The item table returns -1 when no item matches both type and sub-type. That is turned
        // into null instead of a half-built C_ItemInfo.
        int itemid = SingletonGeneric<LoaderManager>.Instance.GetTable<ItemCTable>().GetItemCvoByType(type, smallType);
        if (itemid == -1)
        {
            return null;
        }
        C_ItemInfo item = new C_ItemInfo();
        item.SetItemCvo(itemid);
        return item;
    }


    #endregion
    #region  VIP系统读表信息

    /// <summary>
    /// 读取vip最大等级
    /// </summary>
    /// <returns></returns>
    public int LoadCSV_MaxVipLevel()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<VipLevelCTable>().GetMaxLevel();
    }
    /// <summary>
    /// 读取钻石兑换的最大次数
    /// </summary>
    /// <returns></returns>
    public int LoadCSV_VipDiamondMaxTimes()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<VipDiamondCTable>().GetMaxTimes();
    }
    /// <summary>
    /// 发财树的vip领取最大次数
    /// </summary>
    /// <returns></returns>
    public int LoadCSV_MoneyTree_NoFreeMaxTimes()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<VipMoneyTreeCTable>().GetMaxTimes();
    }

    public VipLevelInfo LoadCSV_VipLevelInfo(int lv)
    {
        VipLevelInfo info = new VipLevelInfo();
        info.SetInfo(lv);
        return info;
    }
    public VipDiamondInfo LoadCSV_VipDiamondInfo(int lv)
    {
        VipDiamondInfo info = new VipDiamondInfo();
        info.SetInfo(lv);
        return info;
    }

    /// <summary>
    /// 根据发财税领取模式和领取次数：获取领取信息
    /// </summary>
    /// <returns></returns>
    public VipMoneyTreeInfo LoadCSV_VipMoneyTreeInfo(int type, int times)
    {
        // Returns null when no row matches type and times. The error log reports only the times
        // value.
        VipMoneyTreeInfo info = SingletonGeneric<LoaderManager>.Instance.GetTable<VipMoneyTreeCTable>().GetDataByType_Times(type, times);
        if (info == null)
        {
            Logger.LogError(string.Format("Load CSV MoneyTree Key{0} Is Not Exist", times));
        }
        return info;
    }
    #endregion

    #region  寶石系統讀表
    /// <summary>
    /// 寶石系統讀表信息
    /// </summary>
    /// <returns></returns>
    public GemThomasCVO LoadCSV_GemThomasInfo(int lv)
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<GemThomasTable>().Get(lv);
    }
	#endregion

    #region 符文相关

    public RuneCVO LoadCSV_HeroRuneInfo(int itemId)
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<RuneCTable>().Get(itemId);
    }

    #endregion
    #region  任務相關
    /// <summary>
    /// 根據任務id返回單個任務數據
    /// </summary>
    /// <param name="TaskID"></param>
    /// <returns></returns>
    public TaskInfo LoadCSV_TaskInfoByID(int TaskID)
    {
        TaskInfo _Task = new TaskInfo();
        // SetTaskCvo reports whether the ID exists, so unknown task IDs yield null.
        bool isExists = _Task.SetTaskCvo(TaskID);
        if (!isExists)
            return null;
        else
            return _Task;
    }
    /// <summary>
    /// 读取征途之路的任务
    /// </summary>
    /// <returns></returns>
    public List<DailyTaskInfo> LoadCSV_TaskGetAllPerDayData()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<DailyTaskCVOCTable>().GetAllData();
    }
    /// <summary>
    /// 读取每日任务中每个活跃度
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int LoadCSV_TaskActivenessReward(int id)
    {
        CSVRow row = LoadCSV_TaskActiveNess(id);
        // Reads CostActivity from the ActiveTaskReward row with this ID.
        return row.GetInt("CostActivity");
    }
    /// <summary>
    /// 读取每日任务中每个活跃度中的奖励
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<UI_struct.Map> LoadCSV_TaskActiveNessReward(int id)
    {
        CSVRow row = LoadCSV_TaskActiveNess(id);
        string reward = row.Get("Reward");
        // The Reward column holds several entries separated by '|'. ConvertHelper turns them into
        // a list of UI_struct.Map.
        return ConvertHelper.ConverStringToUIStructList(reward, '|');
    }
    private CSVRow LoadCSV_TaskActiveNess(int id)
    {
        // Shared row lookup for the two activeness readers above. It returns null when the ID is
        // not in ActiveTaskReward.
        CSVSheet csv = LoadCSV("ActiveTaskReward");
        if (!csv.ContainsKey(id.ToString()))
        {
            return null;
        }
        CSVRow row = csv[id.ToString()];
        return row;
    }
    #endregion

    #region 奖励相关

    public List<C_Common__Reward> LoadCSV_AllArenaRewardInfo()
    {
        return  SingletonGeneric<LoaderManager>.Instance.GetTable<DanRewardCTable>().GetAllData();
    }

    public List<C_Common__Reward> LoadCSV_LadderMatchRewardInfo()
    {
       return  SingletonGeneric<LoaderManager>.Instance.GetTable<LadderRewardCTable>().GetAllData();
    }

    /// <summary>
    /// 读取擂台赛的奖励
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public C_Common__Reward LoadCSV_LadderMatchReward(int id)
    {
        // Ladder and arena rewards share C_Common__Reward but fill it through different setters.
        C_Common__Reward reward = new C_Common__Reward();
        reward.SetladderInfo(id);
        return reward;
    }

    /// <summary>
    /// 读取竞技场排名的奖励
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public C_Common__Reward LoadCSV_ArenaReward(int id)
    {
        C_Common__Reward reward = new C_Common__Reward();
        reward.SetArenainfo(id);
        return reward;
    }
    #endregion

    #region 回购与相关(就暂时放在这里吧)
    /// <summary>
    /// 根据次数获取相应的消耗钻石
    /// </summary>
    /// <param name="times"></param>
    /// <returns></returns>
    public int LoadCSV_PurchaseTimes(int times)
    {
      CSVSheet csv = LoadCSV("PurchaseTimes");
      if (!csv.ContainsKey(times.ToString()))
      {
          // -1 tells the caller that no price row exists for this purchase count.
          return -1;
      }
      CSVRow row = csv[times.ToString()];
      int cost = row.GetInt("CostValue");
      return cost;
    }
    /// <summary>
    /// 根据购买类型获取次数和价格
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public UI_struct.Map LoadCSV_PurchasePrice(int type)
    {
        CSVSheet csv = LoadCSV("PurchasePrice");
        if (!csv.ContainsKey(type.ToString()))
        {
            // Unknown types return a map of (-1, -1), meaning no times and no price.
            return new UI_struct.Map(-1, -1);
        }
        CSVRow row = csv[type.ToString()];
        int totalTimes = row.GetInt("Times");
        int totalCost = row.GetInt("Price");
        UI_struct.Map costs = new UI_struct.Map( totalTimes , totalCost);
        return costs;
    }
    #endregion

    #region 活动中奖励(排行榜)相关
    /// <summary>
    /// 根据活动的种类来获取排名的奖励（包括最高的排名）
    /// </summary>
    /// <param name="rankType"></param>
    /// <param name="maxCount"></param>
    /// <returns></returns>
    public List<C_RankRewardInfo> LoadCSV_RankReward(int rankType, out int maxCount)
    {
		List<C_RankRewardInfo> list = SingletonGeneric<LoaderManager>.Instance.GetTable<RankRewardCTable>().GetAllDataByRankType(rankType);
        int maxRank = 0;
        // The highest rank is taken from the last row, so this needs a non-empty list whose last
        // row holds the top rank. An empty list makes the index -1 and throws.
        maxRank = list[list.Count - 1].RankMap.Value;
        maxCount = maxRank;
        return list;
    }
    #endregion

    #region 货币相关
    public CoinCVO LoadCSV_coinInFo(int id)
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<CoinCTable>().Get(id);
    }
    #endregion

    #region  场景相关

    public C_ScenceNpcInfo LoadCSV_NpcInfo(int npcId)
    {
        C_ScenceNpcInfo scenceInfo = new C_ScenceNpcInfo();
        scenceInfo.SetInfo(npcId);
        return scenceInfo;
    }

    public string LoadCSV_ScenceNpcName(int Npcid)
    {

        // Returns the Name value of the NPC info built for this ID.
        return LoadCSV_NpcInfo(Npcid).Name;
    }
    /// <summary>
    ///  传入城池类型   true：主城  false：要塞 。读取对应的城池设施信息
    /// </summary>
    /// <param name="isHumamCity"></param>
    /// <returns></returns>

	Dictionary<int, Dictionary<int, string>> cacheDictionary = new Dictionary<int, Dictionary<int, string>>();
    /// <summary>
    /// Results are cached per map type in cacheDictionary: true maps to 1 and false maps to 2.
    /// needRefresh clears the cache for both types, not just the requested one. The cached
    /// dictionary itself is returned, so changes made by a caller persist.
    /// </summary>
    public Dictionary<int, string> LoadCSV_ScenceNpcInfo__GameMap(bool isHumamCity,bool needRefresh)
    {
        int gameMapType = isHumamCity == true ? 1 : 2;
	   	if(needRefresh)
	   		cacheDictionary.Clear();

		if(cacheDictionary.ContainsKey(gameMapType))
			return cacheDictionary[gameMapType];

		List<C_ScenceNpcInfo> list = SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceNpcCTable>().GetScenceNpcDataByScenceId(gameMapType);
        string str1 = string.Empty;
        Dictionary<int, string> result = new Dictionary<int, string>();
        string languageId = string.Empty;
        for (int i = 0; i < list.Count; i++)
        {
            // "-1" in FunctionName means the NPC has no function label. Its text is then just the
            // translated name followed by a space.
            if (list[i].FunctionName != "-1")
            {
                languageId = list[i].FunctionName;
                str1 = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(languageId);
            }
            else
            { 
                str1 = string.Empty;
            }  
            // Dictionary.Add throws if the table returns two NPCs with the same Id for this map.
            result.Add(list[i].Id, SingletonGeneric<ResMan>.Instance.LoadCSV_Language(list[i].Name) + " " + str1);
        }
		cacheDictionary.Add(gameMapType, result);
        return result;
    }
    #endregion

    #region 功能开启读表相关

    public FunctionOpenInfo LoadCSV_UiFuctionOpenInFo(int uiid)
    {
      // Negative UI IDs are treated as "no function" and return null before the table is
      // consulted.
      if (uiid < 0)
      {
          return null;
      }
      return SingletonGeneric<LoaderManager>.Instance.GetTable<FunctionOpenCTable>().GetDataByCamp__UiId(uiid);
    }

    public FunctionOpenInfo GetFunctionOpenInfoByIconName(string functionIcon)
    {
        // A null or empty icon name returns null instead of searching the table.
        if (string.IsNullOrEmpty(functionIcon))
        {
            return null;
        }

		return SingletonGeneric<LoaderManager>.Instance.GetTable<FunctionOpenCTable>().GetInfoByFunctionIcon(functionIcon);
    }

    #endregion

    /// <summary>
    /// 加载 犒赏怪物的数据
    /// </summary>
    /// <param name="MonsterID"></param>
    /// <returns></returns>
    public C_MonsterInfo LoadCSV_MonsterInfo(int MonsterID)
    {
        // Creates a new monster info object on each call. LoadFightHero relies on this for monster
        // figures.
        C_MonsterInfo Monsterinfo = new C_MonsterInfo();
        Monsterinfo.SetInfo(MonsterID);
        return Monsterinfo;
    }
    #region 军团

    /// <summary>
    ///  读取军团等级相关数据 升等所需要的贡献值
    /// </summary>
    /// <param name="ArmyLv"></param>
    /// <returns></returns>
    public int LoadCSV__ArmyLevelUpExp(int ArmyLv)
    {
		// The army readers index their tables directly by level or ID and read one field from the
		// row that comes back.
		return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_LevelCTable>().Get(ArmyLv).levelUp;
    }
    /// <summary>
    /// 军团规定的等级能够容纳的最大军团成员数
    /// </summary>
    /// <param name="ArmyLv"></param>
    /// <returns></returns>
    public int LoadCSV__ArmyMaxMember(int ArmyLv)
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_LevelCTable>().Get(ArmyLv).membersMax;
    }
    /// <summary>
    /// 军团成员职位名称
    /// </summary>
    /// <param name="ArmyLv"></param>
    /// <returns></returns>
    public string LoadCSV__ArmyOffcial__Name(int ArmyLv)
    {
        // OfficialName is a language ID, so it is translated before it is returned.
        string languageId = SingletonGeneric<LoaderManager>.Instance.GetTable<Army_OfficalCTable>().Get(ArmyLv).OfficialName;
        return LoadCSV_Language(languageId);
    }
    /// <summary>
    /// 读取军团中职务表的总数
    /// </summary>
    /// <returns></returns>
    public List<C_Army_OfficalInfo> LoadCSV__ArmyOffcial()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_OfficalCTable>().GetTotalData();
    }
    /// <summary>
    /// 读取军团移除一个成员需要消耗的贡献值
    /// </summary>
    /// <param name="ArmyLv"></param>
    /// <returns></returns>
    public int LoadCSV__ArmyOffcial__KickCost(int ArmyLv)
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_OfficalCTable>().Get(ArmyLv).kickcost;    
    }
    /// <summary>
    /// 读取捐献数据的条目数
    /// </summary>
    /// <returns></returns>
    public int LoadCSV__ArmyDonateInfoCount(int donateType)
    {
        // Returns how many donate rows exist for this donate type.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_DonateCTable>().GetTotalNumByType(donateType);

    }
    /// <summary>
    /// 根据最大捐赠次数和捐赠类型 获取一条信息
    /// </summary>
    /// <param name="times"></param>
    /// <param name="donateType"></param>
    /// <returns></returns>
    public C_Army_DonateInfo LoadCSV__ArmyDonateInfo(int times, int donateType)
    {
        // Looks up one donate row by times and donate type together.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_DonateCTable>().GetDataByTimes_Type(times, donateType);
    }

    /// <summary>
    /// 根据道具类型来读取不同的求助信息
    /// </summary>
    /// <param name="itemType"></param>
    /// <returns></returns>
    public List<C_Army_HelpInfo> LoadCSV__ArmyHelpInfoList(int itemType)
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_HelpCTable>().GetDataByItemType(itemType);
    }
    /// <summary>
    /// 根据具体的itemid来获取加资讯
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public C_Army_HelpInfo LoadCSV__ArmyHelpInfo(int id)
    {
        C_Army_HelpInfo info = new C_Army_HelpInfo();
        info.SetInfo(id);
        return info;
    }
    /// <summary>
    /// 读取索要的列表中的信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public C_Army_RedInfo LoadCSV__ArmyRedInfo(int id)
    {
        C_Army_RedInfo redInfo = new C_Army_RedInfo();
        redInfo.SetInfo(id);
        return redInfo;
    }
    /// <summary>
    /// 读取军团中建筑的信息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public C_Army_BulidInfo LoadCSV__ArmyBuildInfo(int id, int level)
    {
		// Building rows are keyed by both building ID and level.
		return SingletonGeneric<LoaderManager>.Instance.GetTable<Army_BulidCTable>().GetDataById_Lv(id, level);
    }
    #endregion
	
    #region 闪烁的塔
    public C_ShineTowerInfo LoadCSV__ShineTowerInfo(int towerLevel)
    {
        C_ShineTowerInfo info = new C_ShineTowerInfo();
        info.SetInfo(towerLevel);
        return info;
    }
    /// <summary>
    /// 获取所有能够显示的塔层的信息
    /// </summary>
    /// <returns></returns>
    public List<C_ShineTowerInfo> LoadCSV__ShineTower__totalrewadrInfo()
    {
        // Returns the tower entries that the tower table marks for reward display.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<ShineTowerCTable>().GetTotalRewardData();
    }
    #endregion

    #region 玩家经验
    public int LoadCSV_RoleExp(int lv)
    {
        // Builds a C_RoleExpInfo for the level and returns only its UpgradeExp.
        return LoadCSVRow_RoleExp(lv).UpgradeExp;
    }

    public C_RoleExpInfo LoadCSVRow_RoleExp(int lv)
    {
		C_RoleExpInfo info = new C_RoleExpInfo(lv);

		return info;
    }
    #endregion
    #region 语言读表

	private CSVRow LoadCSVRow_LanguageSelection(int languageId)
	{
		// Rows of LanguageSelection are keyed by the numeric language ID as a string. A missing ID
		// gives null.
		CSVSheet csvLanguageSelection = LoadCSV("LanguageSelection");
		if(!csvLanguageSelection.ContainsKey(languageId.ToString()))
		{
			return null;
		}
		
		CSVRow row = csvLanguageSelection[languageId.ToString()];
		return row;
	}
	
	/// <summary>
	/// 读取语言字体的资源url
	/// </summary>
	/// <returns>The languagepath.</returns>
	/// <param name="languageId">Language identifier.</param>
	public string LoadCSV_Languagepath(int languageId)
	{
		CSVRow row = LoadCSVRow_LanguageSelection(languageId);
		// The Path column is a folder under Sprites/ that holds the language-specific images.
		return "Sprites/" + row.Get("Path");
	}

    /// <summary>
    /// 读取languageSelection表长度
    /// </summary>
    /// <returns></returns>
    public int LoadCSV_TotalLanguageSelection()
    {
        // Returns the number of rows in LanguageSelection, which is the number of selectable
        // languages.
        return LoadCSV("LanguageSelection").Count;
    }

	/// <summary>
	/// 读取languageSelection中的描述
	/// </summary>
	/// <returns>The languagepath.</returns>
	/// <param name="languageId">Language identifier.</param>
	public string LoadCSV_LanguageDes(int languageId)
	{
		CSVRow row = LoadCSVRow_LanguageSelection(languageId);
		// Language holds the display name of that language entry.
		return row.Get("Language");
	}

	private string LoadCurrentLanuage(CSVRow row, bool needTransfer_N, bool forceNotTransfer)
	{
		// The text column is chosen by the client's current language config. Without a config, the
		// text stays empty.
		LanguageConfig config = DataBaseSpace.GameSetting.GetLanguageConfig(ClientDateBase.Instance().ClientLanguageEnum);
		string text = string.Empty;
		if(config != null)
		{
			text = row.Get(config.languageKey);
		}

		// Literal "/n" markers are handled in three ways. Take "A/nB": in English by default it
		// becomes "A", newline, "B". In English with forceNotTransfer it becomes "A B". In other
		// languages it stays "A/nB" unless needTransfer_N asks for the newline.
		if(forceNotTransfer == false)
		{
			if(needTransfer_N || ClientDateBase.Instance().ClientLanguageEnum == LanguageEnum.English)
			{
				text = text.Replace("/n", "\n");
			}
		}
		
		if(forceNotTransfer == true && ClientDateBase.Instance().ClientLanguageEnum == LanguageEnum.English)
		{
			text = text.Replace("/n", " ");
		}
		return text;
	}

	public string LoadCSV_Language(string id, bool needTransfer_N = false, bool forceNotTransfer = false)
	{
		// "-1", empty and null all mean "no text" in config tables, so they return an empty string
		// without touching the Language sheet.
		if (id == "-1" || id == string.Empty || id == null) {
			return string.Empty;
		}
		CSVSheet csvLanguage = LoadCSV("Language");
		if (!csvLanguage.ContainsKey(id))
		{
			Debug.LogWarning("LanguageID is not exist:" + id);
            // Unknown IDs return "LanguageID:" plus the ID, so the missing key shows up in the UI
            // while a warning is logged.
            return "LanguageID:" + id;
		}
		
		CSVRow row = csvLanguage[id];
        return LoadCurrentLanuage(row, needTransfer_N, forceNotTransfer);
	}

    #endregion

    #region 充值相关

	public C_RechargeInfo LosdCsv__RechargeInfo(int id)
    {
        // Builds a new recharge info object for the ID and lets it fill itself.
        C_RechargeInfo rechargeInfo = new C_RechargeInfo();
        rechargeInfo.SetInfo(id);
        return rechargeInfo;
    }

    #endregion

    #region 大厅相关
	public List<C_BattleHallInfo> LosdCSV__ActiveScore()
    {
        // Returns every row of the battle hall table.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<BattleHallCTable>().GetAllData();
    }
	#endregion

    #region 场景头部
    public Dictionary<int, string> LoadCSV_SceneDictionary()
    {
		// Maps each scene ID to its SceneResource value. Duplicate IDs in the table would make Add
		// throw.
		List<ScenceCVO> sceneList = SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().GetAllData();
        Dictionary<int, string> sceneDic = new Dictionary<int, string>();
        for (int i = 0; i < sceneList.Count; i++)
        {
			sceneDic.Add(sceneList[i].id, sceneList[i].SceneResource);
        }
        return sceneDic;
    }

	/// <summary>
    /// 数据分割
    /// </summary>
    /// <returns></returns>
	public string LoadCsv_ScenceName(string scenceName)
	{
		// Both scene lookups are keyed by scene name and resolved by the scene table.
		return SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().GetMapNameFromScenceName(scenceName);
	}
	public int LoadCsv_ScenceID(string scenceName)
	{
		return SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().GetMapNameFromScenceID(scenceName);
	}
	#endregion

    #region UI——RANK相关
	public List<C_RankConfigInFo> LoadCsv__RankInfoList_ForUiRank()
    {
        return SingletonGeneric<LoaderManager>.Instance.GetTable<RankConfigCTable>().GetAllData();
    }
	#endregion

    #region UiLevelAwardHeroInfo相关
	public List<int> LoadCsv__HeroTavernWeek(int camp)
    {
        // Returns the hero IDs the tavern table lists for the camp.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<HeroTavernCTable>().GetHeroIdListByCamp(camp);
    }
	#endregion

    #region 公告数据

    public string LosdCSV__NoticeTitle()
    {
		CSVSheet csvNotice = LoadCSV("Notice");
		// The notice sheet is read only at row "1". Title and content come from that row, and both
		// return null when it is missing.
		if(!csvNotice.ContainsKey(1.ToString()))
		{
			return null;
		}
		CSVRow row = csvNotice[1.ToString()];
        return row.Get("Title");
    }
	
	public string LosdCSV__NoticeContent()
	{
		CSVSheet csvNotice = LoadCSV("Notice");
		if(!csvNotice.ContainsKey(1.ToString()))
		{
			return null;
		}
		CSVRow row = csvNotice[1.ToString()];
        return row.Get("Notice");
	}
    #endregion

    #region 跑马灯数据
    public C_Csv_NoticeInfo LoadCsv_RunNotice_CsvInfo(int type,int sort)
    {
        // Looks up one marquee row by type and sort value together.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<NoticeCTable>().GetDataByType_Sort(type, sort);
    }
    #endregion
    #region 战斗地图场景信息
    /// <summary>
    /// 根据地图id返回地图Data
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
	public FightMapCVO LoadCSV_FightMapById(int id)
    {
        // Returns the fight map row for this ID straight from the table.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<FightMapCTable>().Get(id);
    }
    #endregion

    #region 剧情 StroyBox
    public List<C_StoryBoxInfo> LoadCsv_StoryBoxInfoList(int StoryId)
    {
        // Returns the story box rows for the story ID, as filtered by the table for the current
        // camp.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<StoryBoxCTable>().GetCurrentCampDataByStoryId(StoryId);
    }

    public C_StoryBoxInfo LoadCsv_StoryBoxInfo(int boxid)
    {
        C_StoryBoxInfo info = new C_StoryBoxInfo();
        info.SetInfo(boxid);

        return info;
    }
    #endregion

    #region StroyInfo
    public List<C_SectioInfo> LoadCsv_StoryInfo()
    {
        // Returns the section rows that the table selects for the current camp.
        return SingletonGeneric<LoaderManager>.Instance.GetTable<SectioInfoCTable>().GetCurrentCampData();
    }
    #endregion

    #region StroyEvent
    public C_StoryEventInfo LoadCsv_StoryEventInfo(int eventID)
    {
        // Builds a new story event info object for the ID and lets it fill itself.
        C_StoryEventInfo info = new C_StoryEventInfo();
        info.SetInfo(eventID);
        return info;
    }
    #endregion

    #region GemUi
    public void AddGemUI( Sprite _sprite , Transform ParentTransfrom)
    {
        GameObject go = new GameObject();
        // Adding an Image also brings a RectTransform, because UI graphics require one. That is
        // why sizeDelta can be set next, to a fixed 70 by 70.
        go.AddComponent<UnityEngine.UI.Image>();
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        // overrideSprite is set rather than sprite, so the given sprite is what the Image
        // displays.
        go.GetComponent<UnityEngine.UI.Image>().overrideSprite = _sprite;
        go.name = "Gemproperty";
        go.transform.SetParent(ParentTransfrom,false);
    }
    #endregion
	#region UI工具
	public GameObject AddUI(string name, Transform ParentTransfrom ,bool worldPosStays = false)
	{
		GameObject tempUI = null;
        // Unlike LoadUI, the instance stays active, is parented to the given transform and keeps
        // its prefab scale.
        GameObject prefab = load_prefab(path_ui + name);
		tempUI = (GameObject)UnityEngine.Object.Instantiate(prefab);
		tempUI.name = name;
		tempUI.transform.SetParent(ParentTransfrom, worldPosStays);
		return tempUI;
	}
	public T AddUI<T>(string name, Transform ParentTransfrom , bool worldPosStays = false)
	{
		GameObject ui = AddUI(name, ParentTransfrom, worldPosStays);
		// Returns the requested component from the new instance.
		return ui.GetComponent<T>();
	}
    public void AddUIAsync(string name, Transform ParentTransfrom, Action<GameObject> callback, bool worldPosStays = false)
    {
        // Adapts the plain callback to the indexed overload with index 0. The index is dropped
        // before the caller's callback runs.
        AddUIAsync(name, ParentTransfrom,
            delegate(GameObject go, int index)
            {
                if (callback != null)
                    callback(go);
            }, worldPosStays, 0);
    }

    /// <summary>
    /// The index is passed back unchanged with the instance, so a caller issuing several loads can
    /// match each result to its request even if they complete out of order.
    /// </summary>
    public void AddUIAsync(string name, Transform ParentTransfrom, Action<GameObject, int> callback, bool worldPosStays = false, int index = 0)
    {
        GameObject gameObject;

        load_prefab_async(path_ui + name, delegate(GameObject go)
        {
            // Instantiation, naming and parenting all happen inside the async callback, so the
            // object does not exist until the load finishes.
            gameObject = (GameObject)UnityEngine.Object.Instantiate(go);
            gameObject.name = name;
            gameObject.transform.SetParent(ParentTransfrom, worldPosStays);
            if (callback != null)
                callback(gameObject, index);
        });
    }
    #endregion

    #region 音乐
    public string  GetMusicNameBy__FortBattle()
    {
		// Both music lookups key on the name of the currently loaded scene, so they return the
		// track for whichever scene is active at call time.
		return SingletonGeneric<LoaderManager>.Instance.GetTable<FightMapCTable>().GetMusicNameByScenceId(Application.loadedLevelName);
    }

    public string GetMusicNameBy__Scence()
    {
		return SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>().GetMusicFromScenceName(Application.loadedLevelName);
    }

    public string[] GetSoundNameBy__Enum(MusicEnum _enum)
    {
        CSVSheet musicTable = LoadCSV("Music");
        // Music rows are keyed by the enum's integer value. The Music column lists several sound
        // names separated by '|', and an unknown value returns null.
        if (!musicTable.ContainsKey(((int)_enum).ToString()))
        {
            return null;
        }
        CSVRow row = musicTable[((int)_enum).ToString()];
        return row.GetArray("Music", '|');
    }
    #endregion

	#endregion

}
