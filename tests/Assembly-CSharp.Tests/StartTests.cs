using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the game's singletons are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void MainGameReachesLoginStageWithTheServerList()
    {
        EngineLoop.Reset();
        // The first scene's objects, as the player makes them: built inactive, then woken.
        var main = new GameObject("MainGame");
        main.SetActive(false);
        main.AddComponent<MainGame>();
        var loading = new GameObject("UI_Loading", typeof(RectTransform));
        loading.SetActive(false);
        UI_Loading ui = loading.AddComponent<UI_Loading>();
        Serialize(ui, "mSlider", new GameObject("Slider").AddComponent<Slider>());
        Serialize(ui, "mTxDownloadProgres", new GameObject("Text").AddComponent<Text>());
        main.SetActive(true);
        loading.SetActive(true);

        // UI_Login's prefab is art (a blank placeholder), so its opening stops after it is made.
        Assert.True(EngineLoop.RunUntil(() => MainGame.Instance.CurrentStage is LoginStage && UI_Login.Instance != null, 30));
        Assert.NotEmpty(DataManager.Instance.SeverLoginList);
        Assert.Equal("127.0.0.1", DataManager.Instance.SeverLoginList[0].Ip);
    }

    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
