/*
 * Side panel of the rune screen with two views that swap by scale: totals for all of a hero's
 * inlaid runes, and details for one rune. OnOpenWindow picks the view from its parameter, either a
 * hero object or a rune id. Its buttons raise the ReSetToggle and RuneUnLoad events that the rune
 * screen listens for, so every unload request goes through that screen.
 */
using System.Collections.Generic;
using UI_struct;
using UnityEngine;
using UnityEngine.UI;
public class UI_Rune_InfoPanel : UI_Behaviour
{

    private UI_Common_DynamicScroll _commonDynamicScroll;
    private Text text__item_name;
    private Text text__property_name;
    private Text text__property_num;
    private Image image__rune_icon;
    private Button button__unload;
    private Button button__close;
    private Button button__unloadAll;
    private GameObject all;
    private GameObject single;
    private GameObject go__rune_none;
    private Text text__title;
    /// <summary>
    /// Wraps the unload-all button so it can be enabled only when the totals list has entries.
    /// </summary>
    private Tool_UIButtonController btn_unloadAll = new Tool_UIButtonController();
    private C_HeroInFo heroInfo;
    /// <summary>
    /// The rune id shown in the single view, and the id sent by the unload button.
    /// </summary>
    private int _runeId;
    private List<Map> _propertyMap = new List<Map>();
    /// <summary>
    /// Counts per rune id, refilled by FliterPropertyData on each totals update.
    /// </summary>
    private Dictionary<int, int> result = new Dictionary<int, int>();

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();
        single = transform.Find("RuneInfo/Rune_one").gameObject;
        text__property_name = transform.Find("RuneInfo/Rune_one/text__property_name").GetComponent<Text>();
        text__property_num = transform.Find("RuneInfo/Rune_one/text__property_num").GetComponent<Text>();
        text__item_name = transform.Find("RuneInfo/Rune_one/text__item_name").GetComponent<Text>();
        image__rune_icon = transform.Find("RuneInfo/Rune_one/IconMask/image__rune_icon").GetComponent<Image>();
        button__close = transform.Find("RuneInfo/Rune_one/button__close").GetComponent<Button>();
        button__unload = transform.Find("RuneInfo/Rune_one/button__unload").GetComponent<Button>();

        _commonDynamicScroll = transform.Find("RuneInfo/Rune_all/ScrollRect__property").GetComponent<UI_Common_DynamicScroll>();
        go__rune_none = transform.Find("RuneInfo/Rune_all/text__rune_none").gameObject;
        button__unloadAll = transform.Find("RuneInfo/Rune_all/button__unload").GetComponent<Button>();
        btn_unloadAll.Register(button__unloadAll);
        all = transform.Find("RuneInfo/Rune_all").gameObject;
        // Both views stay active from here on, and SetpanelActivity hides one of them with a zero
        // scale.
        single.SetActive(true);
        all.SetActive(true);
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__unload.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__unloadAll.gameObject).onClick = OnClick;

    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            // Closing the single view goes back to totals for the last hero seen and clears the
            // slot selection on the rune screen.
            UpdateInfo__Total(heroInfo);
            UIEventManager.DispatchEvent(UIDefine.Event_UIRUNE_ReSetToggle, null);
        }
        else if (go == button__unload.gameObject)
        {
            UIEventManager.DispatchEvent(UIDefine.Event_UIRUNE_RuneUnLoad, _runeId);
        }
        else if (go == button__unloadAll.gameObject && button__unloadAll.enabled == true)
        {
            UIEventManager.DispatchEvent(UIDefine.Event_UIRUNE_RuneUnLoad, UI_RuneController.UNLOADALL);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        C_HeroInFo info = objects[0] as C_HeroInFo;
        // A parameter that is not a C_HeroInFo is unboxed as an int rune id. Any other type throws
        // here.
        if (info != null)
        {
            heroInfo = info;
            UpdateInfo__Total(heroInfo);
        }
        else
        {
            _runeId = (int)objects[0];
            UpdateInfo__Single(_runeId);
        }
    }

    /// <summary>
    /// 加载所有的属性信息
    /// </summary>
    /// <param name="info"></param>
    private void UpdateInfo__Total(C_HeroInFo info)
    {
        // The view switches to totals before the null check. A null hero therefore shows the
        // totals view with its previous contents.
        SetpanelActivity(false);
        if (info == null)
        {
            Logger.LogError("英雄数据为空");
            return;
        }
        FliterPropertyData(info.RunePostionDic);
        _propertyMap.Clear();
        Dictionary<int, int>.Enumerator enumerator = result.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> item = enumerator.Current;
            RuneCVO runeInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroRuneInfo(item.Key);
            // Only the first property entry of each rune counts, multiplied by how many slots hold
            // that rune. For example, rune 1001 in 3 slots with value 50 gives one entry of 150.
            // Different runes sharing a property key stay separate entries.
            int runeType = runeInfo._runeProperty[0].key;
            int runeValue = runeInfo._runeProperty[0].value;
            _propertyMap.Add(new Map(runeType, runeValue * item.Value));
        }
        _commonDynamicScroll.SetUpdateShow(ConvertHelper.ConverDataToObjList<Map>(_propertyMap), "Widget_UI_Rune_Property", 1f);
        // An empty list shows the "none" label and disables unload-all.
        go__rune_none.SetActive(_propertyMap.Count <= 0);
        //如果是空不开启按钮  ,是会开启
        btn_unloadAll.Set__IsEnable(_propertyMap.Count > 0);
        text__title.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroUI1057", false, false);
    }

    /// <summary>
    /// 属性数据格式化
    /// </summary>
    /// <param name="peropery"> 位置 和 runeId</param>
    private void FliterPropertyData(Dictionary<int, int> peropery)
    {
        // Counts how many positions hold each rune id. For example, {1:1001, 2:1001, 5:2002}
        // becomes {1001:2, 2002:1}.
        result.Clear();
        foreach (var runid in peropery.Values)
        {
            if (result.ContainsKey(runid))
            {
                result[runid]++;
            }
            else
            {
                result.Add(runid, 1);
            }
        }

    }

    /// <summary>
    /// 加载单个符文信息
    /// </summary>
    /// <param name="runeid"></param>
    private void UpdateInfo__Single(int runeid)
    {
        SetpanelActivity(true);
        // The same id serves as the item id for the name and icon and, through info.Id, as the
        // rune table id.
        C_ItemInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(runeid);
        text__item_name.text = UI_Behaviour_Helper.GetItemName(info, true);
        UI_Behaviour_Helper.GetItemInfo__Sprite(info, image__rune_icon, null);
        RuneCVO _info = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroRuneInfo(info.Id);
        text__property_name.text = UI_Behaviour_Helper.GetProperyFuctionDesByType(_info._runeProperty[0].key, false) + "";
        text__property_num.text = "+ " + UI_Behaviour_Helper.GetDesByProperyType(_info._runeProperty[0].key, _info._runeProperty[0].value);
        // Runes with RuneType 1 use title key HeroUI1058. All others use HeroUI1057, the same
        // title as the totals view.
        string localtionId = _info.RuneType == 1 ? "HeroUI1058" : "HeroUI1057";
        text__title.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(localtionId, false, false);
    }

    private void SetpanelActivity(bool isSingle)
    {
        // Scaling to zero hides a view while leaving its objects active.
        single.transform.localScale = isSingle ? Vector3.one : Vector3.zero;
        all.transform.localScale = isSingle ? Vector3.zero : Vector3.one;
    }
}
