/*
 * Persistent root object that drives the game through a state machine of stages. Awake sets the
 * static Instance, keeps the object across scene loads, fixes the frame rate, registers the four
 * stages and enters LaunchStage, then adds a backup camera and initialises settings and chat. Each
 * frame OnUpdate forwards to the current stage, and ChangeStage switches stages. It also creates
 * runtime container objects on demand and lowers the frame rate to 1 while the app is paused.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using DataBaseSpace;

public class MainGame : HMMonoBehaviour {

    /// <summary>
    /// Target frame rates applied by SetLowFrame and SetHighFrame.
    /// </summary>
    private const int LowFrame = 30;
    private const int HighFrame = 40;

    public static MainGame Instance;

    StateMachine stateMachine;
    
    /// <summary>
    /// Created on first access. Unity's == null is also true once the object has been destroyed, so
    /// a new container is made on the next read.
    /// </summary>
    public GameObject playerContainer {
        get {
            if (mPlayerContainer == null) {
                mPlayerContainer = new GameObject("PlayerContainer");
            }
            return mPlayerContainer;
        }
    }

    GameObject mPlayerContainer;
    GameObject mLegacyMagicRuntime;
    GameObject mDynamicRuntime;

    public string chatServerIp { get; set; }

    public int chatServerPort { get; set; }

    public string chatServerToken { get; set; }

   
    void Awake() {
        Logger.Log("MainGame Awake");
        Instance = this;
        stateMachine = new StateMachine();
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // With vSync off, Application.targetFrameRate, set by SetLowFrame, takes effect.
        QualitySettings.vSyncCount = 0;
        SetLowFrame();
        //修复Asset bundle越来越大的方法
        Caching.maximumAvailableDiskSpace = 600L*1024*1024;
        stateMachine.RegisterState(new CreateRoleStage());
        stateMachine.RegisterState(new TownStage());
        stateMachine.RegisterState(new LoginStage());

        stateMachine.RegisterState(new LaunchStage());

        // All four stages are registered before this first switch.
        stateMachine.ChangeState<LaunchStage>();

        // Child of this persistent object, so it survives scene loads.
        GameObject backupCameraObj = new GameObject("BackupCamera");
        backupCameraObj.SetParent(gameObject);
        backupCameraObj.transform.position = new Vector3(10000, 10000, 10000);
        var camera = backupCameraObj.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.Depth;
        // An empty culling mask and depth-only clearing mean this camera draws nothing. Depth 10
        // orders it after cameras of lower depth.
        camera.cullingMask = 0;
        camera.depth = 10;
        GameSetting.InitConfig();

        ChatRoom.Init();
    }

    /// <summary>
    /// Created on demand under dynamicRuntime, which is itself created first if missing. A warning
    /// is logged each time it has to be rebuilt.
    /// </summary>
    public GameObject legacyMagicRuntime {
        get {
            if(mLegacyMagicRuntime == null) {
                mLegacyMagicRuntime = new GameObject("LegacyMagicRuntime");
                mLegacyMagicRuntime.SetParent(this.dynamicRuntime);
                Logger.LogWarn("Create New LegacyMagicRuntime");
            }

            return mLegacyMagicRuntime;
        }
    }

    public GameObject dynamicRuntime {
        get {
            if(mDynamicRuntime == null) {
                mDynamicRuntime = new GameObject("HMDynamicRuntime");
            }

            return mDynamicRuntime;
        }
    }

    /// <summary>
    /// Starts at 0, so the SetLowFrame call in Awake is not skipped. Afterwards it holds the rate
    /// that is restored when the app resumes.
    /// </summary>
    int gameFrame = 0;

    protected override void OnUpdate() {
        stateMachine.OnUpdate();
    }

    public void ChangeStage<T>(object param = null) {
        stateMachine.ChangeState<T>(param);
    }

    /// <summary>
    /// Null when the current state is not a BaseStage.
    /// </summary>
    public BaseStage CurrentStage {
        get {
            return stateMachine.curState as BaseStage;
        }
    }

    public void SetLowFrame() {
        // The guard checks the cached gameFrame, not Application.targetFrameRate. A pause
        // therefore never makes this call re-apply the rate.
        if (gameFrame == LowFrame) {
            return;
        }
        gameFrame = LowFrame;
        Application.targetFrameRate = gameFrame;
    }

    public void SetHighFrame() {
        if (gameFrame == HighFrame) {
            return;
        }
        gameFrame = HighFrame;
        Application.targetFrameRate = gameFrame;
    }

    void OnApplicationPause(bool isPause) {
        if (isPause) {
            Application.targetFrameRate = 1;
            Logger.Log("application pause set frame to 1");
        }
        else {
            // Restores whichever of 30 or 40 was last set.
            Application.targetFrameRate = gameFrame;
        }
    }
}
