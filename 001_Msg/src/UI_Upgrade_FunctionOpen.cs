/*
 * Shows one feature unlocked by leveling up: its icon and the level at which it opens. Each
 * opening takes a function id as its first argument, loads that feature's info row, and replaces
 * the previous icon with the one named in the row. It then writes the unlock level into a language
 * template.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Upgrade_FunctionOpen : UI_Behaviour
{
    private RectTransform dummyRoot;
    private Text text__function_level;

    private GameObject cacheIconPrefab;
    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        dummyRoot = transform.Find("FunctionIcon").GetComponent<RectTransform>();
        text__function_level = transform.Find("text__function_level").GetComponent<Text>();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The first argument must be a boxed int; any other type throws on the cast.
        int functionId = (int)objects[0];
        FunctionOpenInfo functionOpenInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(functionId);
        // The icon from the last opening is destroyed first, so reopening the slot does not stack
        // icons under the root.
        if (cacheIconPrefab != null)
        {
            Destroy(cacheIconPrefab);
        }
        // An icon name of "-1" means no icon is created, and the slot stays empty after the old
        // one is removed.
        if (functionOpenInfo.FunctionIcon !="-1")
        {
            cacheIconPrefab = SingletonGeneric<ResMan>.Instance.AddUI("FunctionIcon/" + functionOpenInfo.FunctionIcon, dummyRoot, false);
        }
        // The template's %1 takes the unlock value; for example, a value of 20 fills it with "20".
        text__function_level.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Upgrade1004").Replace("%1", functionOpenInfo.Openvalue.ToString());
    }
}
