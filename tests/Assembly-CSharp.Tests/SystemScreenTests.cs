using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Settings, notices, the guide and function opening, remote storage and the effects (jobs 27-32),
/// played through their screens against the TestServer.
/// </summary>
public class SystemScreenTests
{
    // Job 28: the login screen's notice button opens the notice board with the Notice table's text.
    [Fact]
    public void LoginNoticeButtonOpensTheNoticeBoardWithItsTableText()
    {
        TestGame.Launch();
        UI_Notice notice = UnityEngine.Object.FindObjectOfType<UI_Notice>();
        EngineLoop.Click(notice.transform.Find("button__close").gameObject);
        Assert.False(notice.gameObject.activeSelf);

        EngineLoop.Click(UI_Login.Instance.transform.Find("button__notice").gameObject);
        Assert.True(notice.gameObject.activeSelf);
        Assert.Equal("Notice", TestGame.Find<Text>(notice, "Notice/text__title").text);
        Assert.Equal("This is a local server.", TestGame.Find<Text>(notice, "Notice/ScrollRect/text__content").text);
    }

    // Job 28: a CDN without its server list shows the server-list notice, whose confirm reads it
    // again; a newer CDN version then opens the update notice and loading stops.
    [Fact]
    public void MissingServerListNoticeRetriesAndANewerVersionOpensTheUpdateNotice()
    {
        TestGame.Launch();
        string cdn = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(cdn, "Version.txt"), "2");
        GameConfigPVO.Instance.cdnUrl = "file://" + cdn;
        // The loading screen as the first scene holds it, run again against that CDN.
        UI_Loading loading = new GameObject("UI_Loading", typeof(RectTransform)).AddComponent<UI_Loading>();
        Slider slider = new GameObject("Slider").AddComponent<Slider>();
        typeof(UI_Loading).GetField("mSlider", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loading, slider);
        try
        {
            loading.StartLoad();
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI_ServerListNotice") != null, 5));
            Assert.False(UINewManager.ContainWindow(typeof(UI_UpdateNotice).Name));

            File.Copy(Path.Combine(Application.streamingAssetsPath, "cdn", "ServerList.csv"), Path.Combine(cdn, "ServerList.csv"));
            EngineLoop.Click(GameObject.Find("UI_ServerListNotice").transform.Find("ButtonGroup/button__confirm").gameObject);
            Assert.True(EngineLoop.RunUntil(() => UINewManager.HasWindowOpened<UI_UpdateNotice>(), 5));
            Assert.Null(GameObject.Find("UI_ServerListNotice"));
            Assert.Equal(2, VersionManager.Instance.Version);
            Assert.Single(DataManager.Instance.SeverLoginList);
            EngineLoop.RunSeconds(1);
            Assert.Equal(0, slider.value);
        }
        finally
        {
            // Leaves the game's static event listeners as the login stage leaves them.
            loading.Destory();
            Directory.Delete(cdn, true);
        }
    }
}
