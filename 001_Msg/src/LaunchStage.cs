/*
 * Startup stage that reads config.property from StreamingAssets into GameConfigPVO and then builds
 * the game. InitGame adds the core manager components to the MainGame object, some of them only
 * when the config enables them, and applies the saved settings. It then registers message
 * handlers, creates the UI manager and starts the loading screen. InitGame runs only after a
 * successful config read, because it depends on the config values.
 */
using DataBaseSpace;
using System.Collections;
using UnityEngine;

// 游戏起始阶段

public class LaunchStage : BaseStage
{
    protected override void OnInitStage()
    {
        MainGame.Instance.StartCoroutine(loadBaseConfig());
    }

    IEnumerator loadBaseConfig()
    {
        string configPath = string.Empty;

        const string fileName = "config.property";
        configPath = Application.streamingAssetsPath + "/" + fileName;
        if (!configPath.Contains("://"))
            configPath = "file://" + configPath;

        var www = new WWW(configPath);
        yield return www;

        // On a read error the coroutine stops, so InitGame never runs and startup halts at this
        // point.
        if (!string.IsNullOrEmpty(www.error))
        {
            Logger.LogError("loadconfigerr:" + www.error);
            yield break;
        }
        // 本地配置写入
        ConvertUtil.ToPVO(www.text, GameConfigPVO.Instance);

        Logger.Log("CDN Path:" + GameConfigPVO.Instance.getCDNBundleUrl());

        Logger.Log("Load Config OK");
        InitGame();
    }

    void InitGame()
    {
        // 日志设置
        Logger.logLevel = GameConfigPVO.Instance.logLevel;

        // MainGame
        var g = MainGame.Instance.gameObject;
        // Performance and LogTcpManager are added only when the config flags enable them; the
        // other managers are always added.
        if (GameConfigPVO.Instance.usePerformance)
        {
            g.AddComponent<Performance>();
        }
        g.AddComponent<AssetLoader>();
        g.AddComponent<AudioManager>();
        g.AddComponent<ApplicationQuit>();
        g.AddComponent<TcpManager>();
        g.AddComponent<ChatTcpManager>();

        if (GameConfigPVO.Instance.useRemoteLog)
        {
            g.AddComponent<LogTcpManager>();
        }

        // 游戏设置初始化
        GameSetting.UpdateGameSetting(GameSettingEnum.MusicBG, GameSetting.IsPlay__MusicBg);
        GameSetting.UpdateGameSetting(GameSettingEnum.GameSound, GameSetting.IsPlay__GameSound);
        GameSetting.UpdateGameSetting(GameSettingEnum.ShowOtherPlayers, GameSetting.IsshowOtherPlayers);

        // 协议编解码消息初始化
        MsgManager.Instance.Regist();

        Logger.Log("MainGame Inited OK");

        // UI初始化
        UINewManager.CreateUIManager();

        // The loading screen starts last, after message registration and UI manager creation, so
        // both are ready when it proceeds.
        UI_Loading.Instance.StartLoad();
    }
}
