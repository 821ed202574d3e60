/*
 * Creates, positions and destroys UI particle effects and 3D hero models shown over the UI. Init
 * must run first: it builds the effect canvases that UpdateTaskEffectState and the main-screen
 * effect methods rely on. Created objects are kept in lists or fields so the Clear methods,
 * Release and ResetSystem can destroy them in bulk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArrayList = System.Collections.ArrayList;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EnumDefine;


public class System_UIEffect : ISystem
{
    public const string Effect1 = "UI_effect_001";
    public const string Effect3 = "UI_effect_006_3";
    public const string Effect4 = "UI_effect_004";
    public const string Effect6 = "UI_effect_006";
    public const string Effect6_2 = "UI_effect_006_2";
    public const string Effect7 = "UI_effect_007";
    public const string Effect8 = "UI_effect_008"; //抽卡光效_连闪亮光8
    public const string Effect9 = "UI_effect_009";
    public const string Effect10 = "UI_effect_010";
    public const string Effect11 = "UI_effect_011";
    public const string Effect14 = "UI_effect_014";
    public const string Effect16 = "UI_effect_016";



    /// <summary>
    /// prefab3DCamera renders layer 9 and nothing else; async hero models are moved to layer 8 once
    /// loaded.
    /// </summary>
    const int PrefabLayer = 9;
    const int uiLayer = 8;
    /// <summary>
    /// The task tip effect objects are created on first use and reused after that.
    /// </summary>
    GameObject taskEffectCanvas;
    GameObject taskEffect;
    Camera taskEffectCamera;

    Canvas uimainEffectCanvas;
    GameObject uimainEffect;
    
    GameObject UIMainGetItemEffect;

    GameObject prefab3DCamera;

    List<GameObject> commoneffectList = new List<GameObject>();
    List<GameObject> HeroRecuiteIconeffect = new List<GameObject>();
    List<GameObject> ui3DprefabList = new List<GameObject>();

    /// <summary>
    /// Duration in seconds of the 3D model's slide toward the camera in CreatUi3DPrefab.
    /// </summary>
    float perfabScaletime = 0.5f;

    public System_UIEffect()
    {
    }


    /// <summary>
    /// Init fills this queue with the general effect canvases, each with camera depth 2.
    /// </summary>
    public Queue<Canvas> effectcanvasQueue = new Queue<Canvas>();
    const  int maxCanvas = 12;
    public void Init()
    {
        effectcanvasQueue.Clear();
        // maxCanvas + 1 gives 13 canvases. Indices 0 to 10 are queued, 11 becomes the main-screen
        // effect canvas with depth 1, and 12 is the task tips canvas.
        for(var i =0;i<maxCanvas+1;i++)
        {
            Canvas canvas = SingletonGeneric<ResMan>.Instance.LoadCanvas("Canvas_UiEffect");
            // Places the canvases 1000 units apart along x, from 2000 for index 0 to 14000 for
            // index 12.
            canvas.transform.position = new Vector3((i + 2)*1000, 0, 0);
            if (i == maxCanvas)
            {
                canvas.gameObject.name = "TaskTipsEffectCanvas";
               
                taskEffectCanvas = canvas.gameObject;

            }
            else if (i == maxCanvas - 1)
            {
                canvas.gameObject.name = "UIMainEffectCanvas";
                uimainEffectCanvas = canvas;
                uimainEffectCanvas.worldCamera.depth = 1;
            }
            else
            {
                canvas.worldCamera.depth = 2;
                effectcanvasQueue.Enqueue(canvas);
            }

        }
    }

    GameObject CreatUiEffect(GameObject parent,string uieffect,Vector3 offset )
    {
        GameObject go = SingletonGeneric<ResMan>.Instance.LoadEffect_UI(uieffect);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        // Effects sit 20 units in front of the parent plus the offset, so an offset of (0, 0, 5)
        // gives z 25. With a null parent the object stays at the scene root.
        go.transform.localPosition = new Vector3(0, 0, 20) + offset;
        return go;
    }



    void CreatPrefab3DCamera()
    {

        GameObject go = new GameObject("Ui3DPrefabCamera");
        Camera camera = go.AddComponent<Camera>();
        // Clearing only depth draws the models over cameras rendered earlier. The mask 1 << 9 =
        // 512 limits the camera to PrefabLayer, and depth 3 orders it after the depth 1 and 2
        // effect cameras.
        camera.clearFlags = CameraClearFlags.Depth;
        camera.cullingMask = 1 << PrefabLayer;

        camera.farClipPlane = 1000;
        camera.orthographic = false;
        camera.depth = 3;

        camera.transform.position = new Vector3(1000, 1000, 1000);

        prefab3DCamera = go;
    }

    void CreatUi3DPrefabAsync(int heroId, GameObject root, Action<GameObject> callback = null)
    {        

        SingletonGeneric<ResMan>.Instance.Load3DPrefab_Async(heroId, root.transform, (GameObject heroprefab) =>
       {
           heroprefab.transform.localPosition = new Vector3(0, -160, 2);
           heroprefab.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
           heroprefab.transform.localScale = new Vector3(200, 200, 1);
           // Every child, inactive ones included, is put on uiLayer, replacing the PrefabLayer
           // passed to the load.
           foreach (Transform t in heroprefab.transform.GetComponentsInChildren<Transform>(true))
           {
               t.gameObject.layer = uiLayer;
           }

           heroprefab.GetComponent<Animator>().Play("Pose");
           if (callback != null)
           {
               // The caller's callback runs before the model is recorded for Clear3DPrefab.
               callback(heroprefab);
           }
           ui3DprefabList.Add(heroprefab);

       }, Vector3.one, PrefabLayer);

    }

    void CreatUi3DPrefab(string ui3Dprefab , Action action = null)
    {
        if (prefab3DCamera == null)
        {
            CreatPrefab3DCamera();
        }


        GameObject prefab = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(ui3Dprefab);
        // The model is parented to the 3D camera at z 20, then tweens to z 2.81 over
        // perfabScaletime, and action runs when the tween completes.
        prefab3DCamera.AddChild(prefab);
        prefab.transform.localPosition = new Vector3(0, -0.9f, 20);
        prefab.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        prefab.transform.localScale = Vector3.one;



        foreach (Transform t in prefab.transform.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = PrefabLayer;
        }

        prefab.GetComponent<Animator>().Play("Pose");
        prefab.transform.DOLocalMoveZ(2.81f, perfabScaletime).OnComplete(() =>
        {
            if (action != null)
            {
                action();
            }
            });

        ui3DprefabList.Add(prefab);
       
    }

    public void UpdateTaskEffectState(bool IsDone)
    {
        
       
        // Requires Init to have built the task canvas.
        if (taskEffectCanvas == null)
        {
            Logger.LogError("任务特效依赖的 父物体不存在");
        }

        if (taskEffect == null)
        {
            // Built once and reused. The camera found under the canvas gets depth 10, above the
            // depth 1, 2 and 3 cameras set elsewhere.
            taskEffect = CreatUiEffect(taskEffectCanvas, Effect16, Vector3.zero);
            taskEffect.transform.localPosition = new Vector3(100, 150, 0);
            taskEffectCamera = taskEffectCanvas.transform.Find("UiEffectCamera").GetComponent<Camera>();
            taskEffectCamera.depth = 10;
        }

        
        Text BG_text  = taskEffect.transform.Find("renwuwancheng/ziti/Canvas/text__title").GetComponent<Text>();

        if (IsDone)
        {

            BG_text.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TitleWord1002");
        }
        else
        {
            BG_text.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TitleWord1001");
        }

        taskEffectCamera.enabled = true;
        taskEffect.SetActive(true);
        AudioManager.Instance.Play__Sound(MusicEnum.EquipForg);
        // The effect and its camera stay on for 0.8 seconds and are then switched off, not
        // destroyed, ready for the next call.
        DelayHelper.DelayDo(0.8f, () =>
        {
            taskEffect.SetActive(false);
            taskEffectCamera.enabled = false;
        });


    }

    public void ShowUiMainButtonEffect(GameObject ui)
    {

        GameObject go = CreatUiEffect(uimainEffectCanvas.gameObject, Effect4, Vector3.zero);

        Vector2 result;

        // Converts the button's world position into a local point of the overlay canvas rectangle,
        // using the main-screen effect canvas camera, and places the effect there.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(UINewManager.OverLayCanvas.GetComponent<RectTransform>(), ui.transform.position, uimainEffectCanvas.GetComponent<Camera>(), out result);
        go.transform.localPosition = result;

        uimainEffectCanvas.worldCamera.enabled = true;
        go.GetOrAddComponent<Tool_Destroy>().delaySeconds = 1;

        // Only the latest effect is held, so ClearUIMainEffect can destroy that one.
        uimainEffect = go;

    }


    public void ShowUiMainEffect_GetItem(GameObject ui, Vector2 offset)
    {
        // Only one get-item effect exists at a time, because the previous one is destroyed before
        // a new one is made.
        ClearUIMainGetItemEffect();

        UIMainGetItemEffect = CreatUiEffect(uimainEffectCanvas.gameObject, Effect3, Vector3.zero);


        var depth = UIMainGetItemEffect.GetOrAddComponent<UIDepth>();
        depth.order = 1;
        depth.isUI = false;
        // Made under the main-screen canvas, then moved under ui with its local values kept, and
        // placed at offset.
        UIMainGetItemEffect.SetParent(ui,false);
        UIMainGetItemEffect.transform.localPosition = offset;
    }


    public void AddUiEffect_HeroRecuit(GameObject parent, string uieffect, Vector3 offset)
    {
        GameObject go = CreatUiEffect(parent, uieffect, offset);

        HeroRecuiteIconeffect.Add(go);
    }

    public void AddHeroPrefab_HeroRecuit(int heroId, GameObject effectRoot, Action callback)
    {
        // Effect6 shows at once, the hero model load starts after 0.6 seconds, and Effect6_2
        // appears 0.5 seconds later, 1.1 seconds in. callback runs when the model finishes
        // loading.
        GameObject toEffect = ShowUiEffect(Effect6, new Vector3(0, 0, 5), effectRoot,-100);

        DelayHelper.DelayDo(0.6f, () =>
        {
            CreatUi3DPrefabAsync(heroId, effectRoot, (heroPrefab) =>
            {
                if (callback != null)
                {
                    callback();
                }

            });
            DelayHelper.DelayDo(0.5f, () =>
            {
                GameObject e6_2 = ShowUiEffect(Effect6_2, Vector3.zero, effectRoot, -100);
            });
        });

    }

    public GameObject ShowUiEffect(string uieffect, Vector3 offset, GameObject parent, int depth = -100)
    {
        GameObject go = CreatUiEffect(parent, uieffect, offset);
        commoneffectList.Add(go);
        // The default -100 means no sort order, so only other values add a UIDepth.
        if (depth != -100)
        {
            UIDepth UIdepth = go.AddComponent<UIDepth>();
            UIdepth.isUI = false;
            UIdepth.order = depth;

        }

        return go;
    }

    void ClearHeroRecuit_IconEffect()
    {
        for (int i = 0; i < HeroRecuiteIconeffect.Count; i++)
        {
            // Entries already destroyed elsewhere compare equal to null and are skipped.
            if (HeroRecuiteIconeffect[i] != null)
            {
                UnityEngine.Object.Destroy(HeroRecuiteIconeffect[i]);
            }
        }
        HeroRecuiteIconeffect.Clear();
    }

    public void ClearCommonEffect()
    {
        for (int i = 0; i < commoneffectList.Count; i++)
        {
            if (commoneffectList[i] != null)
            {
                UnityEngine.Object.Destroy(commoneffectList[i]);
            }
        }
        commoneffectList.Clear();
    }



    public void Clear3DPrefab()
    {
        for (int i = 0; i < ui3DprefabList.Count; i++)
        {
            UnityEngine.Object.Destroy(ui3DprefabList[i]);

        }
        ui3DprefabList.Clear();

    }

    public void ClearUIMainEffect()
    {
        if (uimainEffect != null)
            UnityEngine.Object.Destroy(uimainEffect);
    }

    public void ClearUIMainGetItemEffect()
    {
        if (UIMainGetItemEffect != null)
            UnityEngine.Object.Destroy(UIMainGetItemEffect);
    }
    public void Release()
    {
        ClearCommonEffect();
        ClearHeroRecuit_IconEffect();
        Clear3DPrefab();


    }

    /// <summary>
    /// Beyond the tracked lists, the task effect references and the 3D camera are forgotten so they
    /// are built again on next use. The canvas queue is emptied, so Init must run again to refill
    /// it.
    /// </summary>
    public void ResetSystem()
    {
        Release();

        taskEffect = null;
        taskEffectCanvas = null;
        taskEffectCamera = null;
        prefab3DCamera = null;

        effectcanvasQueue.Clear();

    }


}
