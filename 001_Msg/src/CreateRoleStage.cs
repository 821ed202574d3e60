/*
 * Loads the character-creation scene behind a loading window. The window reports progress from the
 * scene load and then from the load of the creation UI asset. Once that asset arrives, the stage
 * is completed, the loading window closes, and OnInitScene opens the creation window with the name
 * given through SetParam.
 */
using System;
using System.Collections;
using UnityEngine;


public class CreateRoleStage : BaseStage
{
    private string playerName;

    public override void SetParam(object param)
    {
        // The parameter is cast directly, so a non-string value throws here; null is kept and
        // later passed to the creation window.
        playerName = (string)param;
    }

    protected override void LoadScene()
    {
        UINewManager.OpenWindow<UI_SceneLoading>();
        MainGame.Instance.StartCoroutine(CO_LoadScene());
    }


    protected override void OnInitScene()
    {
        MainGame.Instance.SetHighFrame();
        UINewManager.OpenWindow<UI_CreateRole>(playerName);
    }

    IEnumerator CO_LoadScene()
    {
        yield return new WaitForSeconds(0.3f);

        // LoadLevelAsync is given the scene by name, so "CreateRole" must be in the build's scene
        // list.
        var ao = Application.LoadLevelAsync("CreateRole");

        while (!ao.isDone)
        {
            // Scene loading fills the range up to 98; for example, a progress of 0.5 reports 49.
            UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, (int)(ao.progress * 98));
            yield return null;
        }

        LoaderManager.Instance.LoadAssetAsync(AssetType.UI, typeof(UI_CreateRole).Name, typeof(GameObject), (UnityEngine.Object go, object extraParam) =>
        {
            // LoadSceneComplete runs only after the UI asset has loaded, so OnInitScene can open
            // the creation window without waiting.
            LoadSceneComplete();

            UINewManager.CloseWindow<UI_SceneLoading>();
        },
            (float p, object extraParam) => { UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, 98 + p * 10); }, CacheType.Scene);
    }
}
