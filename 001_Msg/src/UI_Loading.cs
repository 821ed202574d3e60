/*
 * Loading screen that runs the startup chain. StartLoad reads the local Version.txt, then the CDN
 * Version.txt, then the CDN server list, retrying through a popup when either download fails. With
 * the list stored, it opens the update notice if the local version is older, and otherwise starts
 * LaunchLoad. Completion switches to LoginStage. The bar shows LaunchLoad's average progress in
 * its first 90% and scene-progress events in the last 10%.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Loading : MonoBehaviour
{
    public const string NONETWORK = "Please check your network and retry";
    public static UI_Loading Instance;
    [SerializeField]
    private Text mTxDownloadProgres;
    [SerializeField]
    private Slider mSlider;
    private float ExtraProgress = 0.90f;//以前的读条不能动，再加个10%，读一会VideoUIManager.RegisterUI
    private void Awake()
    {
        Instance = this;
        gameObject.AddComponent<LaunchLoad>();
        DontDestroyOnLoad(gameObject);
        // The dispatcher is static, so this listener must be removed in Destory before the object
        // goes.
        UIEventManager.AddListener(UIDefine.Event_SceneProgress, OnLoginStageProgress);
    }

    public void StartLoad()
    {
        StartCoroutine(CO_LoadLocalVersion());
    }
    public void Destory()
    {
        UIEventManager.RemoveListener(UIDefine.Event_SceneProgress, OnLoginStageProgress);
        Instance = null;
        GameObject.DestroyImmediate(gameObject);
    }

    IEnumerator CO_LoadLocalVersion()
    {
        string filePath = VersionManager.Instance.getStreamingPath() + "/Version.txt";
        WWW www = new WWW(filePath);
        yield return www;

        // A failed local read is only logged, and the chain still moves on to the server version.
        if (!string.IsNullOrEmpty(www.error))
        {
            Logger.LogError("LoadVersion Error:" + www.error);
        }
        else
        {
            VersionManager.Instance.SetLocalVersion(www.text);
        }
        StartCoroutine(CO_LoadServerVersion());
    }

    IEnumerator CO_LoadServerVersion()
    {
        // The random query value makes each request URL differ, so a cached copy isn't reused.
        string url = GameConfigPVO.Instance.getCDNBundleUrl() + "/Version.txt?r=" + UnityEngine.Random.Range(0, 9999999);
        WWW www = new WWW(url);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Logger.LogError("LoadVersion Error:" + www.error);
            // The callback ignores isOk and always restarts this coroutine.
            MessageBox.ShowMessage(NONETWORK, (isOk) => { StartCoroutine(CO_LoadServerVersion()); });
            yield break;
        }

        VersionManager.Instance.SetServerVersion(www.text);

        GetSeverList();

    }

    void OnLoadComplete()
    {
        MainGame.Instance.ChangeStage<LoginStage>(null);
    }

    void OnLoadProgress(List<LoadShowInfo> progressList)
    {
        int count = progressList.Count;
        float sum = 0f;
        for (int i = 0; i < count; i++)
        {
            var info = progressList[i];
            sum += info.progress;
        }
        // An empty list gives 0f/0, which is NaN.
        var progress = sum / count;
        // Example: progresses 1.0 and 0.5 average to 0.75, so the slider becomes 0.675 and the
        // text reads "loading 67.5%".
        mSlider.value = ExtraProgress * progress;

        mTxDownloadProgres.text = string.Format("loading {0}%", (100 * mSlider.value).ToString("0.0"));
    }
    void OnLoginStageProgress(object _param)
    {
        int _Progress = 0;
        // Accepts an int or a boxed float, and the float is truncated: 42.7f becomes 42. Any other
        // payload type throws on the cast.
        if (_param is int)
            _Progress = (int)_param;
        else
            _Progress = (int)(float)_param;
        // Maps 0–100 onto 0.9–1.0. Example: 50 gives 50 × 0.1 = 5, then 5 / 100 + 0.9 = 0.95,
        // shown as "loading 95.0%".
        float _Progress1 = (float)_Progress * (1 - ExtraProgress);
        mSlider.value = _Progress1 / 100f + ExtraProgress;
        mTxDownloadProgres.text = string.Format("loading {0}%", (100 * mSlider.value).ToString("0.0"));
    }


    void GetSeverList()
    {
        Logger.Log("开始读取服务器列表");
        string CDNBundleUrl = GameConfigPVO.Instance.getCDNBundleUrl();
        ResMan.Instance.LoadCSV_Http(CDNBundleUrl + "/ServerList.csv?" + UnityEngine.Random.Range(0, 9999999), (csvSheet, err) =>
        {
            // The popup's OK retries the whole request, and the server list is left unchanged.
            if (!string.IsNullOrEmpty(err))
            {
                Debug.LogError("err:" + err);
                var _PopWindowPrefabs = ResMan.Instance.LoadUI("UI_ServerListNotice");
                _PopWindowPrefabs.SetActive(true);
                UI_ServerListNotice _ServerNoticePopWindow = _PopWindowPrefabs.GetComponent<UI_ServerListNotice>();
                _ServerNoticePopWindow.callback_ok = () => { GetSeverList(); };
                return;
            }
            // Cleared only on success, so a retry doesn't add duplicate entries.
            DataManager.Instance.SeverLoginList.Clear();
            // Rows are read by keys "1" up to the sheet's count, in order. Absent keys are
            // skipped, and keys above the count are never read.
            for (int i = 1; i <= csvSheet.Count; i++)
            {
                if (!csvSheet.ContainsKey(i.ToString()))
                {
                    continue;
                }

                CSVRow _Row = csvSheet[i.ToString()];
                SeverInfo _Info = new SeverInfo();
                _Info.SetInfo(_Row);
                DataManager.Instance.SeverLoginList.Add(_Info);
            }
            // When the update notice opens, LaunchLoad is not started, so loading stops here.
            if (VersionManager.Instance.LocalVersion < VersionManager.Instance.Version)
                UINewManager.OpenWindow<UI_UpdateNotice>();
            else
            {
                LegacyLogger.LogTip("loading", "服务器列表读取完毕");
                LaunchLoad.Instance.StartLoad(OnLoadProgress, OnLoadComplete);
            }
        });
    }


}
