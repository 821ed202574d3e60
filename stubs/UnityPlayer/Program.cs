// Host example: stands in for the engine's player. It does what the player does at start and no
// more: it makes the first scene's objects (MainGame, and UI_Loading with the Slider and Text that
// its serialized fields name), wakes them as a loaded scene is woken, then runs frames for the
// seconds given on the command line (10 by default), paced to the clock. Debug.Log prints the log.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;

        // Scene objects are deserialized before any Awake runs, so they are built inactive.
        var mainGame = new GameObject("MainGame");
        mainGame.SetActive(false);
        mainGame.AddComponent<MainGame>();

        var loading = new GameObject("UI_Loading", typeof(RectTransform));
        loading.SetActive(false);
        var uiLoading = loading.AddComponent<UI_Loading>();
        var slider = new GameObject("Slider").AddComponent<Slider>();
        slider.transform.SetParent(loading.transform, false);
        var progress = new GameObject("Text").AddComponent<Text>();
        progress.transform.SetParent(loading.transform, false);
        SetSerializedField(uiLoading, "mSlider", slider);
        SetSerializedField(uiLoading, "mTxDownloadProgres", progress);

        mainGame.SetActive(true);
        loading.SetActive(true);

        EngineLoop.RunSeconds(seconds, true);
        return 0;
    }

    static void SetSerializedField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
