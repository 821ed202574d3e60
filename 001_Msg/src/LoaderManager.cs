using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads assets from the bundles that LaunchLoad downloaded, or from Resources when no bundle is
/// given, and keeps them by CacheType. Also holds the config tables read from the "configs" bundle.
/// </summary>
public class LoaderManager : SingletonGeneric<LoaderManager>
{
    private AssetBundle musicAB;
    private AssetBundle configAB;
    private AssetBundle loadingBGAB;
    private AssetBundle mountSceneAB;

    private Dictionary<string, AssetInfo> assetCacheDict = new Dictionary<string, AssetInfo>();
    private string cacheSceneName;

    private Dictionary<Type, ITable> tableDict = new Dictionary<Type, ITable>();

    public void setMusicAB(AssetBundle ab) { musicAB = ab; }
    public void setConfigAB(AssetBundle ab) { configAB = ab; }
    public void setLoadingBGAB(AssetBundle ab) { loadingBGAB = ab; }
    public void setMountSceneAB(AssetBundle ab) { mountSceneAB = ab; }

    #region 配置表
    /// <summary>
    /// Reads the sheet tableName into a new table of tableType; a second load replaces the first.
    /// </summary>
    public void LoadTable(Type tableType, string tableName)
    {
        ITable table = (ITable)Activator.CreateInstance(tableType);
        table.SetData(LoadCSV(tableName));
        tableDict[tableType] = table;
        Logger.Log("Load table: " + tableName);
    }

    public T GetTable<T>() where T : ITable
    {
        ITable table;
        if (!tableDict.TryGetValue(typeof(T), out table))
        {
            Logger.LogError("table not loaded: " + typeof(T).Name);
            return default(T);
        }
        return (T)table;
    }

    /// <summary>
    /// The "configs" bundle is not loaded in the macOS editor; there the sheet comes from Resources.
    /// </summary>
    public CSVSheet LoadCSV(string csvName)
    {
        if (configAB != null)
        {
            return CSVSheet.LoadCSV(configAB, csvName);
        }
        return CSVSheet.LoadCSV(csvName);
    }
    #endregion

    #region 资源
    /// <summary>
    /// Loads synchronously from ab, or from Resources when ab is null. Null (logged) when missing.
    /// </summary>
    public T LoadAsset<T>(string pathName, AssetBundle ab, CacheType cacheType) where T : Object
    {
        AssetInfo info = getCache(ab, pathName);
        if (info != null)
        {
            return info.asset as T;
        }
        T asset = ab != null ? ab.LoadAsset<T>(pathName) : Resources.Load<T>(pathName);
        if (asset == null)
        {
            Logger.LogError("can not load asset: " + pathName);
            return null;
        }
        addCache(ab, pathName, asset, cacheType);
        return asset;
    }

    /// <summary>
    /// UI prefabs lie in Resources under "UI/", where ResMan.LoadUI reads them too, so a preloaded
    /// window is found in the cache there. The other types come from their bundles.
    /// </summary>
    public void LoadAssetAsync(AssetType assetType, string name, Type type, Action<Object, object> complete, Action<float, object> progress = null, CacheType _cacheType = CacheType.Scene, object extraParam = null)
    {
        AssetBundle ab = null;
        switch (assetType)
        {
            case AssetType.UI: name = "UI/" + name; break;
            case AssetType.MountScene: ab = mountSceneAB; break;
            case AssetType.Music: ab = musicAB; break;
            case AssetType.Table: ab = configAB; break;
            case AssetType.Effect: ab = Session.effects; break;
            case AssetType.LoadingBG: ab = loadingBGAB; break;
        }
        LoadAssetAsync(ab, name, type, complete, progress, _cacheType, extraParam);
    }

    /// <summary>
    /// A cached asset completes at once. Otherwise progress is reported each frame, and complete
    /// always runs, with null when the asset is missing.
    /// </summary>
    public void LoadAssetAsync(AssetBundle ab, string pathName, Type type, Action<Object, object> complete, Action<float, object> progress = null, CacheType _cacheType = CacheType.Scene, object extraParam = null)
    {
        AssetInfo info = getCache(ab, pathName);
        if (info != null)
        {
            if (progress != null) progress(1f, extraParam);
            complete((Object)info.asset, extraParam);
            return;
        }
        MainGame.Instance.StartCoroutine(CO_LoadAssetAsync(ab, pathName, type, complete, progress, _cacheType, extraParam));
    }

    IEnumerator CO_LoadAssetAsync(AssetBundle ab, string pathName, Type type, Action<Object, object> complete, Action<float, object> progress, CacheType cacheType, object extraParam)
    {
        AssetBundleRequest abRequest = null;
        ResourceRequest resRequest = null;
        AsyncOperation request;
        if (ab != null)
            request = abRequest = ab.LoadAssetAsync(pathName, type);
        else
            request = resRequest = Resources.LoadAsync(pathName, type);

        while (!request.isDone)
        {
            if (progress != null) progress(request.progress, extraParam);
            yield return null;
        }

        Object asset = abRequest != null ? abRequest.asset : resRequest.asset;
        if (asset == null)
            Logger.LogError("can not load asset: " + pathName);
        else
        {
            Logger.Log("Load asset: " + pathName);
            addCache(ab, pathName, asset, cacheType);
        }

        if (progress != null) progress(1f, extraParam);
        complete(asset, extraParam);
    }

    public GameObject Load_MountScene(string name)
    {
        return LoadAsset<GameObject>(name, mountSceneAB, CacheType.Scene);
    }

    public void Load_MountSceneAsync(string name, Action<GameObject, object> complete, Action<float, object> progress = null, CacheType _cacheType = CacheType.Scene, object extraParam = null)
    {
        LoadAssetAsync(AssetType.MountScene, name, typeof(GameObject), (asset, param) => complete((GameObject)asset, param), progress, _cacheType, extraParam);
    }

    public void LoadEffectPrefab(string name, Action<Object, object> complete)
    {
        LoadAssetAsync(AssetType.Effect, name, typeof(GameObject), complete, null, CacheType.Scene, null);
    }

    public void LoadAudioClip(string name, Action<Object> complete, CacheType cacheType)
    {
        LoadAssetAsync(AssetType.Music, name, typeof(AudioClip), (asset, param) => complete(asset), null, cacheType, null);
    }

    /// <summary>
    /// Loading backgrounds (also the story maps) are sprites of the "loading" bundle.
    /// </summary>
    public Sprite LoadLoadingBG(string name)
    {
        return LoadAsset<Sprite>(name, loadingBGAB, CacheType.Scene);
    }

    /// <summary>
    /// Sprites are kept as prefabs carrying a SpriteRenderer, as ResMan.LoadSprite reads them. The
    /// index is handed back so that callers issuing several loads can tell the results apart.
    /// </summary>
    public void LoadSprite_Async(string pathName, Action<int, Sprite> complete, AssetBundle ab, int index)
    {
        LoadAssetAsync(ab, pathName, typeof(GameObject), (asset, param) =>
        {
            GameObject prefab = asset as GameObject;
            complete(index, prefab != null ? prefab.GetComponent<SpriteRenderer>().sprite : null);
        }, null, CacheType.Scene, null);
    }
    #endregion

    #region 缓存
    private string getCacheKey(AssetBundle ab, string pathName)
    {
        return ab == null ? pathName : ab.name + "/" + pathName;
    }

    /// <summary>
    /// Assets cached with CacheType.Scene are dropped once another level has been loaded.
    /// </summary>
    private AssetInfo getCache(AssetBundle ab, string pathName)
    {
        string sceneName = Application.loadedLevelName;
        if (sceneName != cacheSceneName)
        {
            cacheSceneName = sceneName;
            foreach (string key in new List<string>(assetCacheDict.Keys))
            {
                if (assetCacheDict[key].cacheType == CacheType.Scene)
                    assetCacheDict.Remove(key);
            }
        }

        AssetInfo info;
        if (!assetCacheDict.TryGetValue(getCacheKey(ab, pathName), out info))
        {
            return null;
        }
        info.lastUseTime = Time.time;
        return info;
    }

    private void addCache(AssetBundle ab, string pathName, Object asset, CacheType cacheType)
    {
        if (cacheType == CacheType.NotCache)
        {
            return;
        }
        assetCacheDict[getCacheKey(ab, pathName)] = new AssetInfo(pathName, asset, cacheType);
    }
    #endregion
}
