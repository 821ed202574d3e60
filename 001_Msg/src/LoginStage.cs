/*
 * Returns to the login screen: drops the TCP connection, loads the "Empty" scene and then the
 * login UI asset. Progress goes to whichever loading screen is showing. Once the UI asset is
 * loaded, the stage completes, the loading screen is removed and OnInitScene opens the login
 * window.
 */
using System.Collections;
using UnityEngine;

public class LoginStage : BaseStage
{
    protected override void LoadScene()
    {
        // Disconnecting first ends the current session before the login scene loads.
        TcpManager.Instance.Disconnect();

        // If the startup loading screen is still present it serves as the progress view; otherwise
        // a scene loading window is opened, and the completion callback closes whichever one was
        // used.
        if (UI_Loading.Instance == null)
        {
            UINewManager.OpenWindow<UI_SceneLoading>();
        }
        MainGame.Instance.StartCoroutine(CO_LoadScene());
    }

    IEnumerator CO_LoadScene()
    {
        yield return new WaitForSeconds(0.3f);
        var ao = Application.LoadLevelAsync("Empty");

        while (!ao.isDone)
        {
            // Scene load uses the range up to 90, and the UI asset load adds the last ten.
            UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, (int)(ao.progress * 90));
            yield return null;
        }

        LoaderManager.Instance.LoadAssetAsync(AssetType.UI, typeof(UI_Login).Name, typeof(GameObject),
            (UnityEngine.Object go, object extraParam) =>
            {
                LoadSceneComplete();

                if (UI_Loading.Instance == null)
                {
                    UINewManager.CloseWindow<UI_SceneLoading>();
                }
                else
                {
                    UI_Loading.Instance.Destory();
                }
            },
            (float p, object extraParam) => { UIEventManager.DispatchEvent(UIDefine.Event_SceneProgress, 90 + p * 10); }, CacheType.Scene);
    }

    protected override void OnInitScene()
    {
        ScreenHardScale.setDesignContentScale();

        UINewManager.OpenWindow<UI_Login>();
    }
}
