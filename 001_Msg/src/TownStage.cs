/*
 * Town stage. It loads the named town scene with smoothed progress and sets up the town's
 * Logic_Main, SceneManager and name labels. It also handles switching to a battlefield and back
 * without unloading the town. The town object is hidden and its SceneManager leaves the scene,
 * then the battlefield prefab is instantiated on top. On return the battlefield objects are
 * destroyed, the town is reactivated and the server is told the scene is loaded. The listeners
 * added in OnInitStage are removed in OnLeaveStage.
 */
using ClientDataModel;
using DataBaseSpace;
using System;
using System.Collections;
using SimpleDataBase;
using UnityEngine;

public class TownStage : BaseStage
{
    // 需要加载的场景
    private string mSceneName;
    /// <summary>
    /// Holds the instantiated battlefield while a battle is open; it is destroyed on return to
    /// town.
    /// </summary>
    private GameObject BattleField_Scence;

    private GameObject SceneGO;
    private SceneManager mSceneManager;

    public override void SetParam(object param)
    {
        mSceneName = (string)param;
    }

    protected override void OnInitStage()
    {
        // Static main-logic references and per-town data are reset before a new town loads, so
        // nothing from the previous town carries over.
        Logic_Main.Instance = null;
        Logic_Main.SetUiMainNull();

        Tool_Npc.mapNpc.Clear();

        SingletonGeneric<Session>.Instance.Clear();

        // Each listener added here has a matching removal in OnLeaveStage, which prevents
        // duplicate handlers when the stage is entered again.
        UIEventManager.AddListener(UIDefine.Event_ShowMainUIName, OnMainUINameChange);//左上角的名字标签

        UIEventManager.AddListener(UIDefine.Event_OpenBattleFieldScene, OnOpenBattleFieldScene);
        UIEventManager.AddListener(UIDefine.Event_BattleBackToCurrentScene, OnBattleBackToScene);
            
    }

    protected override void LoadScene()
    {
        UINewManager.OpenWindow<UI_SceneLoading>();

        MainGame.Instance.StartCoroutine(start_loading_scene(mSceneName));

    }

    IEnumerator start_loading_scene(string sceneName)
    {
        UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, 0);

        AsyncOperation async = Application.LoadLevelAsync(sceneName);

        int fakeProgress = 0;
        while (!async.isDone)
        {
            int newprogress = (int)(async.progress * 90);
            // The reported value can rise by at most 5 per frame, so a sudden jump looks smooth;
            // for example, going from 20 while the real load is at 81 shows 25.
            fakeProgress = Math.Min(newprogress, fakeProgress + 5);
            UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, fakeProgress);
            yield return null;
        }

        LoadSceneComplete();

        // The stage is marked not loaded while unused assets are freed and the progress bar
        // finishes; it is set back to loaded at the end.
        mIsStageLoaded = false;
        Resources.UnloadUnusedAssets();
        GC.Collect();

        // The bar climbs in steps of 5 below 95 and then by 1, one step per frame; for example 81
        // goes 86, 91, 96, 97, 98, 99.
        while (fakeProgress < 99)
        {
            if (fakeProgress < 95)
            {
                fakeProgress += 5;
            }
            else
            {
                fakeProgress += 1;
            }
            UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, fakeProgress);
            yield return new WaitForEndOfFrame();
        }

        UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, 100);

        yield return new WaitForSeconds(0.1f);

        UIEventManager.DispatchEvent(UIDefine.Event_SceneProgressSmoonthClose, null);
        mIsStageLoaded = true;
    }

    protected override void OnInitScene()
    {
        // The loaded scene must contain a root object named "Scenes", because the main logic and
        // scene manager are attached to it.
        SceneGO = GameObject.Find("Scenes");
        SceneGO.AddComponent<Logic_Main>();
        mSceneManager = SceneGO.AddComponent<SceneManager>();

        var nameLabel = ResMan.Instance.Load_NameLabelCanvas(true);

        UIManager.Instance.SetNameLable(nameLabel, UINameLableManager.NameLableType.Town);

        GuideMan.Instance.CheckTodo14_SceneLoaded();
    }

    void OnMainUINameChange(object _param)
    {
        // The event payload must be a bool; it shows or hides the town name labels.
        var show = (bool)_param;
        if (UIManager.DryGetInstance() != null)
        {
            var nameLabel = UIManager.Instance.GetNameLable(UINameLableManager.NameLableType.Town);
            if (nameLabel != null)
            {
                nameLabel.transform.Find("Labels").gameObject.SetActive(show);
            }
        }
    }

    /// <summary>
    /// Undoes OnOpenBattleFieldScene: the town object is reactivated before the scene manager
    /// restores it and the battle objects are cleaned up.
    /// </summary>
    private void OnBattleBackToScene(object _param)
    {
        SceneGO.SetActive(true);
        mSceneManager.BackScene();
        OpenCurrentMainScence();
        GuideMan.Instance.CheckTodo14_SceneLoaded();
    }

    protected override void OnLeaveStage()
    {
        UIEventManager.RemoveListener(UIDefine.Event_ShowMainUIName, OnMainUINameChange);

        UIEventManager.RemoveListener(UIDefine.Event_OpenBattleFieldScene, OnOpenBattleFieldScene);
        UIEventManager.RemoveListener(UIDefine.Event_BattleBackToCurrentScene, OnBattleBackToScene);
        base.OnLeaveStage();
        // All UI event listeners are cleared after the base leave logic, not only the ones this
        // stage added.
        UIEventManager.ClearEvent();
    }

    /// <summary>
    /// Enters battle without leaving the town scene: the UI is closed, battle state is reset, the
    /// town is hidden and paused, and the battlefield load is started. The payload must be the
    /// FightMapCVO for the fight.
    /// </summary>
    void OnOpenBattleFieldScene(object _param)
    {
        UIManager.Instance.CloseAllUi(null);
        FightMapCVO fightCVO = (FightMapCVO)_param;
        Session.Self.GetOrAddComponent<HookHelper>().Clear();

        RenderOrderUtil.ClearSortOrder();

        ClientDateBase.Instance().TeamData.correctDate();

        #region 隐藏主UI信息
        SceneGO.SetActive(false);
        this.mSceneManager.LeaveScene();

        UINewManager.OpenWindow<UI_SceneLoading>(12, false);

        UIManager.Instance.ClearNeedBackUiInfo__AfterCloseCurrentUi();
        UIManager.Instance.CloseAllUi(null);
        Logic_Main.Ui_main.SetUIMainState(false);
        Logic_Main.Instance.enabled = false;
        ClientSystem.Instance.GetSystem<System_UIScence>().DisableScence("MainScence");

        //------------------剧情窗口特殊处理
        if (UI_PlotTalking.Instance != null)
        {
            UI_PlotTalking.Instance.gameObject.SetActive(false);
        }
        #endregion
        // The battlefield load runs in a coroutine, so it starts only after the town has been
        // hidden.
        MainGame.Instance.StartCoroutine(CO_GotoBattle(fightCVO));

        GuideMan.Instance.CheckTodo14_SceneLoaded();
    }

    IEnumerator CO_GotoBattle(FightMapCVO fightCVO)
    {
        // Waits one frame before loading the battlefield, so the hide and UI-close steps above
        // take effect first.
        yield return null;

        LoaderManager.Instance.Load_MountSceneAsync(fightCVO.SceneID, (GameObject go, object _extramObject) =>
        {
            BattleField_Scence = GameObject.Instantiate(go);
            BattleField_Scence.SetActive(true);

            var nameLabel = ResMan.Instance.Load_NameLabelCanvas(false);

            UIManager.Instance.SetNameLable(nameLabel, UINameLableManager.NameLableType.Battle);

            var battlefield = BattleField_Scence.AddComponent<Battlefield>();
            // Battlefield gets the fight data right after it is added, before any later frame can
            // run it.
            battlefield.SetFightMapCVO(fightCVO);
        }, null, CacheType.Scene);
    }

    /// <summary>
    /// Restores the town after a battle: main logic and music resume, battle labels and objects are
    /// destroyed, settle windows are removed, and the server is sent a scene-loaded message for the
    /// player's area.
    /// </summary>
    void OpenCurrentMainScence()
    {
        Resources.UnloadUnusedAssets();
        UINewManager.OpenWindow<UI_SceneLoading>(1, false);

        Logic_Main.BackTownFromBattle = true;
        Logic_Main.Instance.enabled = true;
        AudioManager.Instance.PlayBG();

        var nameLabel = UIManager.Instance.GetNameLable(UINameLableManager.NameLableType.Battle);
        if (nameLabel != null)
        {
            GameObject.Destroy(nameLabel);
        }

        // Battle objects are found by name and by the stored reference, and the settle windows are
        // destroyed, so the next battle starts clean.
        GameObject.Destroy(GameObject.Find("FightHeros"));
        if (BattleField_Scence != null)
        {
            GameObject.Destroy(BattleField_Scence);
        }


        UIManager.Instance.TryDestroy<UI_Battlefield_Settle_Lose>();
        UIManager.Instance.TryDestroy<UI_Battlefield_Settle_Win>();

        #region Scene loaded
        // Lets the server know the town is back in place, giving the player's area index.
        var sceneLoadedMsg = new Msg.CS_Scene_Loaded();
        sceneLoadedMsg.areaId = Session.Self.Index;
        Session.Send(MsgCode.CS_SCENE_LOADED, sceneLoadedMsg);
        #endregion
    }

    public SceneManager getSceneManager()
    {
        return mSceneManager;
    }
}
