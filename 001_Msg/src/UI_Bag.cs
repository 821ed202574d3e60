/*
 * Drives a pop-up bag window that lists the player's items by category tab and shows a detail
 * panel for the selected item. OnInitWindow looks up the child objects and wires the five tab
 * toggles. OnOpenWindow picks the starting tab from its first argument. Every tab change flows
 * through BaseToggleValueChanged, which loads that category's list from ClientDateBase, grows or
 * hides the pooled item widgets, fills them, selects the first one and shows its details.
 * Selection changes and bag refreshes arrive as UIEventManager events, registered in UI_Awake and
 * removed in UI_OnDestroy. UiBagTypeEnum, isToggleRepeat and canPlaySound are shared state that
 * the open, refresh and toggle paths set in a fixed order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Bag : UI_Behaviour_Language,IGuideIsUiReady {
    
    #region Toggle

    Button button__close;
    Toggle toggle__generalitem;

    Toggle toggle__equipmaterial;

    Toggle toggle__equipgem;
    Toggle toggle__heropieces;

    Toggle toggle__runematerial;
    #endregion

    #region Item
    RectTransform dummyRoot_loadItemWidget;
    GameObject gameObject_ItemInfo_Directused;
    GameObject gameObject_ItemInfo_Disabledused;
    GameObject gameObject_ItemInfo_HeroPieces;
    GameObject gameObject_ItemInfo_Rune;
    GameObject gameObject_ItemInfo_None;

    GameObject gameObject_common;


    /// <summary>
    /// Category currently shown. It is set by OnOpenWindow and by whichever tab toggle turns on,
    /// and read by BaseToggleValueChanged to pick the item list and by
    /// Update__CurrentSelectItemInfo as the default detail panel.
    /// </summary>
    UI_Enum.UIBagTypeEnum UiBagTypeEnum = UI_Enum.UIBagTypeEnum.General;
    ScrollRect _scrollRect;
    ToggleGroup _toggleGroup;


    /// <summary>
    /// Item widgets under ItemList/ScrollRect/Items, inactive ones included. Widget i shows item i
    /// of the current list.
    /// </summary>
    public UI_Bag_Item[] UiBagItemArrary;
    UI_Bag_ItemInfo _uiBagItemInfo;


    /// <summary>
    /// Becomes true after a tab turns on and false again on an off event, in RefreshBag or in
    /// OnOpenWindow. While it is true, further on events skip reloading the list.
    /// </summary>
    bool isToggleRepeat= false;


    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // Reports ready only when this window's object is active and the camera of its effect
        // canvas is enabled.
        return CacheGameObject.activeSelf && UIManager.Instance.GetUiEffectcanvas(nameof(UI_Bag)).worldCamera.enabled;
    }

    //IGuideIsUiReady===================================================
    public GameObject GetToggleByItemId(int Itemid)
    {
        // Returns the first widget whose toggle matches the item ID. When none matches, it logs an
        // error and returns null, so callers must handle null.
        for (int i = 0; i < UiBagItemArrary.Length; i++)
        {
            Toggle toggle = UiBagItemArrary[i].GetToggleFrom__ItemID(Itemid);
            if (toggle != null)
            {
                return toggle.gameObject;
            }

        }
        Debug.LogError("道具ID号   " + Itemid + "   数据异常");
        return null;
    }

    public static bool IsGerneralRuneCompound(C_ItemInfo iteminfo)
    {
        // True only for items with ItemType 1 and a ComposeNum of at least 1.
        // Update__CurrentSelectItemInfo uses this to give such items the Rune detail panel
        // whatever tab is open.
        return iteminfo.ItemType == 1 && iteminfo.ComposeNum >= 1;
    }

    //=================================================================


    #endregion

    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }


    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registered under the class name so the guide system can query IsGuideSystemReady.
        // UI_OnDestroy unregisters with the same name and removes the same two listeners added
        // below.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(nameof(UI_Bag), this);
        UIEventManager.AddListener(UIDefine.Event_UIBag_UpdateCurrentSelectItem, Update__CurrentSelectItemInfo);
        UIEventManager.AddListener(UIDefine.Event_UIBag_RefreshBag, RefreshBag);
    }


    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(nameof(UI_Bag));
        UIEventManager.RemoveListener(UIDefine.Event_UIBag_UpdateCurrentSelectItem, Update__CurrentSelectItemInfo);
        UIEventManager.RemoveListener(UIDefine.Event_UIBag_RefreshBag, RefreshBag);


    }

    /// <summary>
    /// Reloads the current tab without the click sound. Clearing isToggleRepeat lets
    /// BaseToggleValueChanged(true) pass its guard, and canPlaySound is restored once the reload is
    /// done.
    /// </summary>
    private void RefreshBag(object obj)
    {
        isToggleRepeat = false;
        canPlaySound = false;
        BaseToggleValueChanged(true);
        canPlaySound = true;
    }

    #region 生命周期调用

    protected override void OnInitWindow()
    {
        isAutoEnable = false;

        button__close = transform.Find("button__close").GetComponent<Button>();

        toggle__generalitem = transform.Find("toggle_group/toggle__generalitem").GetComponent<Toggle>();

        toggle__equipmaterial = transform.Find("toggle_group/toggle__equipmaterial").GetComponent<Toggle>();
        toggle__equipgem = transform.Find("toggle_group/toggle__equipgem").GetComponent<Toggle>();
        toggle__heropieces = transform.Find("toggle_group/toggle__heropieces").GetComponent<Toggle>();

        toggle__runematerial = transform.Find("toggle_group/toggle__runematerial").GetComponent<Toggle>();


        dummyRoot_loadItemWidget = transform.Find("ItemList/ScrollRect/Items").GetComponent<RectTransform>();
        gameObject_ItemInfo_Directused =
            transform.Find("ItemList/ItemInfo_Directused").gameObject;
        gameObject_ItemInfo_Disabledused =
            transform.Find("ItemList/ItemInfo_Disabledused").gameObject;
        gameObject_ItemInfo_HeroPieces =
            transform.Find("ItemList/ItemInfo_HeroPieces").gameObject;
        gameObject_ItemInfo_Rune =
            transform.Find("ItemList/ItemInfo_Rune").gameObject;
        gameObject_ItemInfo_None =
            transform.Find("ItemList/ItemInfo_None").gameObject;

        gameObject_common = transform.Find("ItemList/Common").gameObject;


        _uiBagItemInfo = transform.Find("ItemList").GetComponent<UI_Bag_ItemInfo>();

        _scrollRect = transform.Find("ItemList/ScrollRect").GetComponent<ScrollRect>();




        #region 提示用代码

        UGUI_EventListener.Get(button__close.gameObject).onClick = this.OnClick;


        toggle__generalitem.onValueChanged.AddListener(OnToggle__GeneralitemValueChanged);
        toggle__equipmaterial.onValueChanged.AddListener(OnToggle__EquipmaterialValueChanged);
        toggle__equipgem.onValueChanged.AddListener(OnToggle__EquipGemValueChanged);
        toggle__heropieces.onValueChanged.AddListener(OnToggle__HeroPiecesalueChanged);
        toggle__runematerial.onValueChanged.AddListener(OnToggle_RuneMatrialValueChanged);


        // The scroll view's content is the same Items root that new widgets are loaded under, so
        // added widgets scroll with the rest.
        _scrollRect.content = dummyRoot_loadItemWidget;
        
        // includeInactive is true so hidden widgets are still counted and reused instead of being
        // created again.
        UiBagItemArrary =
            transform.Find("ItemList/ScrollRect/Items").GetComponentsInChildren<UI_Bag_Item>(true);

        _toggleGroup= transform.Find("ItemList/ScrollRect/Items").GetComponent<ToggleGroup>();
        #endregion
    }


    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);


        // A null or empty argument list opens the General tab; otherwise objects[0] is cast to
        // UIBagTypeEnum.
        UiBagTypeEnum = objects != null && objects.Length > 0
            ? (UI_Enum.UIBagTypeEnum) objects[0]
            : UI_Enum.UIBagTypeEnum.General;


        // Sound is muted and the repeat guard cleared before the tab is selected, so the selection
        // made in code reloads the list silently. Sound is switched back on right after.
        canPlaySound= false;
        isToggleRepeat = false;


        _uiBagItemInfo.CloseAllPopPanel();
        ToggleInvoke(UiBagTypeEnum);

        canPlaySound = true;

        // With two or more arguments the guide request goes out at once. Otherwise it waits for
        // the callback that Logic_Main.Ui_main runs after the window's open tween.
        if (objects!=null&&objects.Length>=2)
        {
            RequestGuideSystem();
        }
        else
        {
            Logic_Main.Ui_main.ActiveUI_AfterTween(this, () =>
            {
                RequestGuideSystem();
            });

        }

    }


    #endregion


    #region Toggle逻辑

    /// <summary>
    /// Only the five listed categories select a tab; any other value leaves every toggle untouched.
    /// </summary>
    private void ToggleInvoke(UI_Enum.UIBagTypeEnum _enum)
    {
        switch (_enum)
        {

            case UI_Enum.UIBagTypeEnum.General:
                UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__generalitem,true);
                break;
            case UI_Enum.UIBagTypeEnum.EqpMaterial:
                UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__equipmaterial, true);
                break;
            case UI_Enum.UIBagTypeEnum.EqpGem:
                UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__equipgem, true);
                break;
            case UI_Enum.UIBagTypeEnum.HeroPieces:
                UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__heropieces, true);
                break;
            case UI_Enum.UIBagTypeEnum.Rune:
                UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__runematerial, true);
                break;
        }

    }

    /// <summary>
    /// Shared handler for all five tabs. An off event only clears isToggleRepeat. An unguarded on
    /// event plays the click sound if allowed, fetches the list for UiBagTypeEnum, sizes and fills
    /// the widgets, shows the first item's details and scrolls back to the top.
    /// </summary>
    private void BaseToggleValueChanged(bool arg0)
    {


        {
            if (arg0)
            {

                // Blocks a second reload while a tab is already marked on; only an off event,
                // RefreshBag or OnOpenWindow reopens it.
                if (isToggleRepeat)
                {
                    return;
                }

                if (canPlaySound)
                {
                    AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);

                }




                List<C_ItemInfo> currentShowItemDataList =
                    ClientDateBase.Instance().BagData.GetItemListByType(UiBagTypeEnum);



                // The widget count must be fixed before the widgets are filled, because
                // Update__ItemWidgetInfo indexes the widget array by item position.
                Update__ItemWidgetNums(currentShowItemDataList);
                Update__ItemWidgetInfo(currentShowItemDataList);
                // An empty list passes null, which makes Update__CurrentSelectItemInfo show the
                // None panel.
                Update__CurrentSelectItemInfo(currentShowItemDataList != null && currentShowItemDataList.Count > 0
                    ? currentShowItemDataList[0]
                    : null);
                // A normalized vertical position of 1 is the top of the scroll view, so each
                // reload starts at the first item.
                _scrollRect.verticalNormalizedPosition = 1;
                GameUtil.ForceClipping(_scrollRect.gameObject);
            }

            // Set last, so the same event that reloaded arms the guard and a later off event
            // clears it.
            isToggleRepeat = arg0;
        }
    }

    private void OnToggle__GeneralitemValueChanged(bool arg0)
    {
        // Only an on event changes the category; off events still reach the shared handler so the
        // guard is reset.
        if (arg0)
            UiBagTypeEnum = UI_Enum.UIBagTypeEnum.General;

        BaseToggleValueChanged(arg0);
    }

    private void OnToggle__EquipmaterialValueChanged(bool arg0)
    {
        if (arg0)
            UiBagTypeEnum = UI_Enum.UIBagTypeEnum.EqpMaterial;
        BaseToggleValueChanged(arg0);
    }

    private void OnToggle__EquipGemValueChanged(bool arg0)
    {
        if (arg0)
            UiBagTypeEnum = UI_Enum.UIBagTypeEnum.EqpGem;
        BaseToggleValueChanged(arg0);
    }

    private void OnToggle__HeroPiecesalueChanged(bool arg0)
    {
        if (arg0)
            UiBagTypeEnum = UI_Enum.UIBagTypeEnum.HeroPieces;
        BaseToggleValueChanged(arg0);
    }

    private void OnToggle_RuneMatrialValueChanged(bool arg0)
    {
        if (arg0)
            UiBagTypeEnum = UI_Enum.UIBagTypeEnum.Rune;
        BaseToggleValueChanged(arg0);
    }

    #endregion


   

    private void OnClick(GameObject go)
    {
        // Closes the bag through UIManager only when the clicked object is the close button.
        if (go == button__close.gameObject)
        {

            UIManager.Instance.CloseUi<UI_Bag>();
     
        }
    }




    /// <summary>
    /// Makes sure there are enough item widgets for the list, creating new ones or closing surplus
    /// ones, then re-reads the widget array.
    /// </summary>
    void Update__ItemWidgetNums(List<C_ItemInfo> currentShowItemDataList)
    {
        //不足补创建

        int __currItemCount = UiBagItemArrary.Length;

        int __contentItemCount = currentShowItemDataList.Count;
        int __conseInitCount = 24;


        // When there are more widgets than items, closing starts at index max(item count, 24), so
        // at least 24 stay. For example, 30 widgets with 10 items closes indices 24 to 29, and 30
        // widgets with 26 items closes 26 to 29.
        if (__currItemCount > __contentItemCount)
        {
            //做关闭多余的处理

            int moreNum = __contentItemCount >= 24 ? __contentItemCount : __conseInitCount;



            for (int i = moreNum; i < __currItemCount; i++)
            {
                UiBagItemArrary[i].CloseWindow(true,false);
            }

        }
        else
        {
            // Otherwise one widget is created per missing item: 24 widgets and 30 items adds 6,
            // and equal counts add none. Each new widget joins the item ToggleGroup, switched off
            // and at unit scale.
            for (int i = __currItemCount; i < __contentItemCount; i++)
            {




                GameObject go = SingletonGeneric<ResMan>.Instance.AddUI("widget_UI_Bag_Inventoryitem", dummyRoot_loadItemWidget, false);

                go.GetComponent<Toggle>().group = _toggleGroup;
                go.GetComponent<Toggle>().isOn = false;

                go.transform.localScale = new Vector3(1f, 1f, 1f);




            }

        }

        // Read again so that widgets created above are indexed before Update__ItemWidgetInfo uses
        // the array.
        UiBagItemArrary =
               transform.Find("ItemList/ScrollRect/Items").GetComponentsInChildren<UI_Bag_Item>(true);

    }

    /// <summary>
    /// Closes the widgets past the item count, binds item i to widget i, then resets the group so
    /// that only the first widget is selected. It relies on Update__ItemWidgetNums having run
    /// first, so that there are at least as many widgets as items.
    /// </summary>
    void Update__ItemWidgetInfo(List<C_ItemInfo> currentShowItemDataList)
    {

        UI_Bag_Item[] temp = UiBagItemArrary;

   
        for (int i = currentShowItemDataList.Count; i < temp.Length; i++)
        {
            temp[i].CloseWindow(false);



        }

        for (int i = 0; i < currentShowItemDataList.Count; i++)
        {
            temp[i].OpenWindow(currentShowItemDataList[i]);
        }


        bool check = currentShowItemDataList.Count >= 1;


        // allowSwitchOff is raised only while every toggle is cleared, then lowered so the group
        // keeps one selection once the first widget is switched on.
        _toggleGroup.allowSwitchOff = true;
        _toggleGroup.SetAllTogglesOff();
        _toggleGroup.allowSwitchOff = false;

        if (check)
        {
            // The first widget's sound flag is dropped while it is switched on, so the automatic
            // selection plays no click.
            UiBagItemArrary[0].canPlaySound = false;
            temp[0].GetComponent<Toggle>().isOn = true;
            UiBagItemArrary[0].canPlaySound = true;
        }
    }

    /// <summary>
    /// Reached both from the selection-change event and from BaseToggleValueChanged. The as-cast
    /// turns null or any non-C_ItemInfo argument into the None display.
    /// </summary>
    void Update__CurrentSelectItemInfo(object obj)
    {

        C_ItemInfo iteminfo = obj as C_ItemInfo;


        if (iteminfo == null)
        {
            //显示 None
            SetNullItemShow();
  
        }
        else
        {
            // The open tab's category is the default panel type, overridden below for two kinds of
            // items.
            UI_Enum.UIBagTypeEnum _itemenum = UiBagTypeEnum;

            //处理下 符文碎片/灵魂水晶  的优先级问题
            // 当 道具为符文合成材料
            if (IsGerneralRuneCompound(iteminfo))
            {
                // Rune compound material takes priority over the tab. For example, an item with
                // ItemType 1 and ComposeNum 2 opened from the General tab gets the Rune panel.
                _itemenum = UI_Enum.UIBagTypeEnum.Rune;
            }
            else
            // 当道具为零件时
            if (iteminfo.UseType == -1 || iteminfo.UseType == 4)
            {
                // Items with UseType -1 or 4 switch to the EqpMaterial panel only when
                // AttributionPage is 1; other pages keep the tab's category.
                if (iteminfo.AttributionPage == 1)
                {
                    _itemenum = UI_Enum.UIBagTypeEnum.EqpMaterial;
                }


            }


            // The detail component receives the resolved category, not the tab's, so its content
            // matches the panel that SetItemShow turns on.
            _uiBagItemInfo.OpenWindow(_itemenum, iteminfo);

            SetItemShow(_itemenum);
        }



    }

    void SetNullItemShow()
    {
        CloseAllItemInfoPanel();
        gameObject_common.SetActive(false);
       

        gameObject_ItemInfo_None.SetActive(true);
    }

    /// <summary>
    /// EqpGem and Rune share the Rune panel. Any other value returns right after hiding all four
    /// panels, so the None and common objects keep their previous state.
    /// </summary>
    void SetItemShow(UI_Enum.UIBagTypeEnum uiBagTypeEnum)
    {
        CloseAllItemInfoPanel();
        switch (uiBagTypeEnum)
        {
            //直接使用
            case UI_Enum.UIBagTypeEnum.General:
                gameObject_ItemInfo_Directused.SetActive(true);
                break;
            //零件不可使用
            case UI_Enum.UIBagTypeEnum.EqpMaterial:
                gameObject_ItemInfo_Disabledused.SetActive(true);
                break;

            //产出符文   符文分解   符文兑换   符文锻造图纸
            case UI_Enum.UIBagTypeEnum.EqpGem:
                gameObject_ItemInfo_Rune.SetActive(true);
                break;
            //碎片
            case UI_Enum.UIBagTypeEnum.HeroPieces:
                gameObject_ItemInfo_HeroPieces.SetActive(true);
                break;

            //符文材料优先信息
            case UI_Enum.UIBagTypeEnum.Rune:
                gameObject_ItemInfo_Rune.SetActive(true);
                break;
            default:
                return;
        }

        gameObject_ItemInfo_None.SetActive(false);
        gameObject_common.SetActive(true);
    }


    /// <summary>
    /// Hides only the four detail panels; the None and common objects are set by the callers.
    /// </summary>
    void CloseAllItemInfoPanel()
    {
        gameObject_ItemInfo_Directused.SetActive(false);
        gameObject_ItemInfo_Disabledused.SetActive(false);
        gameObject_ItemInfo_HeroPieces.SetActive(false);
        gameObject_ItemInfo_Rune.SetActive(false);
    }





    #region Language
    UIClient__Tool_ToggleController generalClientToolToggleController;
    UIClient__Tool_ToggleController equipmaterialClientToolToggleController;
    UIClient__Tool_ToggleController equipgemClientToolToggleController;
    UIClient__Tool_ToggleController heropiecesClientToolToggleController;
    UIClient__Tool_ToggleController runematerialClientToolToggleController;

    Text text__TopTitle;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        generalClientToolToggleController = toggle__generalitem.GetComponent<UIClient__Tool_ToggleController>();
        equipmaterialClientToolToggleController = toggle__equipmaterial.GetComponent<UIClient__Tool_ToggleController>();
        equipgemClientToolToggleController = toggle__equipgem.GetComponent<UIClient__Tool_ToggleController>();
        heropiecesClientToolToggleController = toggle__heropieces.GetComponent<UIClient__Tool_ToggleController>();
        runematerialClientToolToggleController = toggle__runematerial.GetComponent<UIClient__Tool_ToggleController>();

        // Only the General tab controller starts in the on state, and the other four start off.
        generalClientToolToggleController.OnValueChanged(true);
        equipmaterialClientToolToggleController.OnValueChanged(false);
        equipgemClientToolToggleController.OnValueChanged(false);
        heropiecesClientToolToggleController.OnValueChanged(false);
        runematerialClientToolToggleController.OnValueChanged(false);

        text__TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

   

        //道具
        generalClientToolToggleController.SetLanguageToggleImage__UpdateShow("BagUI1002","BagUI1002",false);
        equipmaterialClientToolToggleController.SetLanguageToggleImage__UpdateShow("BagUI1003", "BagUI1003",false);
        equipgemClientToolToggleController.SetLanguageToggleImage__UpdateShow("BagUI1004", "BagUI1004",false);
        heropiecesClientToolToggleController.SetLanguageToggleImage__UpdateShow("BagUI1005", "BagUI1005",false);
        runematerialClientToolToggleController.SetLanguageToggleImage__UpdateShow("BagUI1006", "BagUI1006",false);

        // The window title takes its text from the language key BagUI1001, set after the five tab
        // labels.
        SetLanguageImage(text__TopTitle,"BagUI1001");

    }

    #endregion

}
