using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads asset bundles from the CDN and text over WWW. LaunchStage adds it to the MainGame
/// object.
/// </summary>
public class AssetLoader : MonoBehaviour
{
    public enum EResult
    {
        Succeed,
        Failed,
    }

    public static AssetLoader Instance;

    /// <summary>
    /// Bundles downloaded with WWWExistType.AlwaysExist, by URL. Asking for one again (a retry of
    /// the whole list) hands back the loaded bundle instead of loading it a second time.
    /// </summary>
    private Dictionary<string, WWW> alwaysExistDict = new Dictionary<string, WWW>();

    private void Awake()
    {
        Instance = this;
    }

    public void DownLoadAB(string shortUrl, Action<WWW, EResult, object> complete, Action<float, object> progress, WWWExistType existType, object param)
    {
        StartCoroutine(CO_DownLoadAB(shortUrl, complete, progress, existType, param));
    }

    IEnumerator CO_DownLoadAB(string shortUrl, Action<WWW, EResult, object> complete, Action<float, object> progress, WWWExistType existType, object param)
    {
        string url = GameConfigPVO.Instance.getCDNBundleUrl() + "/" + shortUrl;
        WWW www;
        if (!alwaysExistDict.TryGetValue(url, out www))
        {
            // The bundle cache is keyed by the server version, so a new version downloads afresh.
            www = WWW.LoadFromCacheOrDownload(url, SingletonGeneric<VersionManager>.Instance.Version);
            while (!www.isDone)
            {
                progress(www.progress, param);
                yield return null;
            }
        }
        progress(1f, param);

        EResult result = string.IsNullOrEmpty(www.error) && www.assetBundle != null ? EResult.Succeed : EResult.Failed;
        if (result == EResult.Succeed)
        {
            if (existType == WWWExistType.AlwaysExist)
                alwaysExistDict[url] = www;
        }
        else
        {
            Logger.LogError("DownLoadAB error:" + url + " " + www.error);
        }
        complete(www, result, param);
    }

    /// <summary>
    /// Calls back with the text and a null error, or with a null text and the error.
    /// </summary>
    public void HttpGetText(string url, Action<string, string> callback)
    {
        StartCoroutine(CO_HttpGetText(url, callback));
    }

    IEnumerator CO_HttpGetText(string url, Action<string, string> callback)
    {
        WWW www = new WWW(url);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            callback(null, www.error);
        }
        else
        {
            callback(www.text, null);
        }
    }
}
