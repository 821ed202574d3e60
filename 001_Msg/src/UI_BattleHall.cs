    /*
     * Shows the battle hall: a horizontal scroll list with one widget per entry, loaded from CSV
     * and sorted by SortId, plus a return button. It registers with the guide system under its
     * class name. When the guide asks for a button by index, it records a scroll position, which
     * the next opening applies once the UI is active, also locking scrolling. Closing resets that
     * position and unlocks scrolling.
     */
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    /// <summary>
    /// UI_战斗大厅名
    /// </summary>
    public class UI_BattleHall : UI_Behaviour_Language, IGuideIsUiReady
    {
        Button button__return;
        RectTransform dummyRoot;
        UnityEngine.UI.ScrollRect m_scrollrect;

        UI_BattleHal_Widget[] battleHalWidgetArrary;

        List<C_BattleHallInfo> battleHallInfoList;

        //描述，记录引导时的滑动框位置
        float scollrectPosition = 0;
        /// <summary>
        /// The guide sees the hall as ready only while its GameObject is active.
        /// </summary>
        bool IGuideIsUiReady.IsGuideSystemReady(string name)
        {
            return CacheGameObject.activeSelf;
        }
        List<C_BattleHallInfo> BattleHallInfoList
        {
            get
            {
                // Loaded and sorted on first use, then kept for the object's lifetime.
                if (battleHallInfoList == null)
                {
                    battleHallInfoList = SingletonGeneric<ResMan>.Instance.LosdCSV__ActiveScore();
                    battleHallInfoList = battleHallInfoList.OrderBy(info => { return info.SortId; }).ToList();
                }
                return battleHallInfoList;
            }
        }
        /// <summary>
        /// 引导系统中需要获取按钮
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Button GuideSystem_GetButtonByIndex(int index)
        {
            //获取到的按钮滑动框的位置
            scollrectPosition = (float)(index) / battleHalWidgetArrary.Length;
            // The index is 1-based and also sets the scroll target: with 10 widgets, index 5 gives
            // 0.5 and returns the fifth widget's button. An index of 0 throws.
            return battleHalWidgetArrary[index - 1].GetButton();
        }

        protected override void UI_Awake()
        {
            base.UI_Awake();
            ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_BattleHall).Name, this);
        }
        protected override void UI_OnDestroy()
        {
            base.UI_OnDestroy();
            // Removes the entry registered in UI_Awake under the same name.
            ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_BattleHall).Name);
        }

        protected override void OnInitWindow()
        {
            base.OnInitWindow();
            isAutoEnable = false;
            button__return = transform.Find("Title/button__return").GetComponent<Button>();

            dummyRoot = transform.Find("Battle/ScrollRect_Battle/Grid_Battle").GetComponent<RectTransform>();

            // Passing true includes inactive widgets, so existing ones are found and reused.
            battleHalWidgetArrary = dummyRoot.transform.GetComponentsInChildren<UI_BattleHal_Widget>(true);

            m_scrollrect = transform.Find("Battle/ScrollRect_Battle").GetComponent<ScrollRect>();

            UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        }
        private void OnClick(GameObject go)
        {
            if (go == button__return.gameObject)
            {
                UIManager.Instance.CloseUi<UI_BattleHall>();
            }
        }
        protected override void OnCloseWindow(bool canDeactive = true)
        {
            base.OnCloseWindow(canDeactive);
            //重置滑动框的位置
            scollrectPosition = 0f;
            //恢复滑动
            m_scrollrect.enabled = true;
        }
        protected override void OnOpenWindow(params object[] objects)
        {
            base.OnOpenWindow(objects);
            // Passed by ref because the helper can create widgets and replace the array.
            UI_Behaviour_Helper.CreatComponentThenUpdateUi<UI_BattleHal_Widget, C_BattleHallInfo>(BattleHallInfoList, ref battleHalWidgetArrary, "Widget_UI_BattleHall_battle", dummyRoot);
            Logic_Main.Ui_main.ActiveUi_Dicrect(this, () =>
            {
                m_scrollrect.horizontalNormalizedPosition = scollrectPosition;
                // A non-zero target disables scrolling, and it stays off until OnCloseWindow turns
                // it back on.
                if (!scollrectPosition.Equals(0f))
                {
                    m_scrollrect.enabled = false;
                }
                RequestGuideSystem();
            });
        }
    }
