    /*
     * Drives one entry in the battle selection list. OnOpenWindow takes a C_BattleHallInfo and
     * stores its jump id, and that id picks the feature name used for the unlock check and the
     * description text. It then pushes the icon, localized name and description into the
     * HMUIGroup. A click on the fight button returns to the battle hall after leaving, then jumps
     * to that id.
     */
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 战斗选择的按钮文件
    /// </summary>
    public class UI_BattleHal_Widget : UI_Behaviour
    {
        HMUIGroup hmuiGroup;
        Button button__fight;
        Tool_UIButtonController buttonController;
        /// <summary>
        /// 跳转的ID
        /// </summary>
        int jumpUi;
        /// <summary>
        /// Runs before OnOpenWindow supplies data, so jumpUi is still 0 here.
        /// </summary>
        protected override void OnInitWindow()
        {
            base.OnInitWindow();
            button__fight = transform.Find("button__fight").GetComponent<Button>();

            buttonController = new Tool_UIButtonController();
            buttonController.Register(button__fight);

            hmuiGroup = GetComponent<HMUIGroup>();

            UGUI_EventListener.Get(button__fight.gameObject).onClick = OnClick;
        }
        private void OnClick(GameObject button)
        {
            // A button turned off by Set__IsEnable ignores clicks.
            if (button__fight.enabled)
            {
                // Queues the hall to reopen after the current UI closes, then jumps; this order
                // lets the jump leave a way back.
                UIManager.Instance.PushNeedBackUiInfo__AfterCloseCurrentUi(typeof(UI_BattleHall).Name);
                UIManager.Instance.JumpUi(jumpUi);
            }
        }
        protected override void OnOpenWindow(params object[] objects)
        {
            base.OnOpenWindow(objects);
            // Only the first argument is read. A wrong type gives null and returns before anything
            // is shown, while an empty argument array throws.
            C_BattleHallInfo info = objects[0] as C_BattleHallInfo;
            if (info == null)
            {
                return;
            }
            // Must be set before CanOpenUi and the text lookups, which all read jumpUi.
            jumpUi = info.JumpUi;
            Sprite sprite = SingletonGeneric<ResMan>.Instance.LoadSprite("BattleHall/" + info.Icon);
            // A JumpUiType of -1 disables the button and leaves the description empty. Any other
            // type is re-enabled or disabled below by the unlock check.
            buttonController.Set__IsEnable(!(info.JumpUiType == -1));
            //开启战斗的ui是否可以打开
            bool isOpen = CanOpenUi();
            //ui Info描述
            string uiInfoString = string.Empty;
            //==-1代表不存在战斗包含的玩法
            if (info.JumpUiType != -1)
            {
                buttonController.Set__IsEnable(isOpen);
                // A locked feature shows its unlock condition; an unlocked one shows its live
                // info.
                uiInfoString = isOpen == false ? GetOpenUiCondition() : GetUiInfo();
            }
            HMDataProvider dataProvider = new HMDataProvider();
            dataProvider.Add(sprite);
            dataProvider.Add(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(info.Name));
            dataProvider.Add(uiInfoString);
            hmuiGroup.SetData(dataProvider);
        }


        public Button GetButton()
        {
            return button__fight;
        }

        /// <summary>
        /// 获取打开ui对应的功能
        /// </summary>
        /// <returns></returns>
        private string GetFunctionOpenName()
        {
            string retValue = string.Empty;
            // Maps jump ids to screen names: 11 Ladder, 14 Arena, 13 Trial, 18 SecretField. Any
            // other id gives an empty string.
            switch (this.jumpUi)
            {
                case 11:
                    retValue = typeof(UI_Ladder).Name;
                    break;
                case 14:
                    retValue = typeof(UI_Arena).Name;
                    break;
                case 13:
                    retValue = typeof(UI_Trial).Name;
                    break;
                case 18:
                    retValue = typeof(UI_SecretField).Name;
                    break;
                default:
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// 获取开始ui的条件
        /// </summary>
        /// <returns></returns>
        private string GetOpenUiCondition()
        {
           return FunctionOpenUtil.GetUiFunctionOpenTips(GetFunctionOpenName());
        }

        /// <summary>
        /// ui需要的描述的信息
        /// </summary>
        private string GetUiInfo()
        {
            string uiInfo = string.Empty;
            switch (this.jumpUi)
            {
                case 11:
                    uiInfo = UI_Ladder.GetLadderTimeText();
                    break;
                case 14:
                    uiInfo = UI_Arena.GetArenaTimeText();
                    break;
                case 13:
                    // Fills %1 of the Task1004 text with the player's tower count.
                    uiInfo = SingletonGeneric<ResMan>.Instance
                    .LoadCSV_Language("Task1004").Replace("%1", ClientDateBase.Instance().TrialData.ShinTowerCount.ToString());
                    break;
                case 18:
                    uiInfo = UpdateSecret();
                    break;
                default:
                    break;
            }
            return uiInfo;
        }
        /// <summary>
        /// 判断是否能打开ui
        /// </summary>
        /// <returns>是否能打开ui</returns>
        private bool CanOpenUi()
        {
           return FunctionOpenUtil.CheckFunctionCanOpen(GetFunctionOpenName(),false);
        }

        /// <summary>
        /// 秘境更新
        /// </summary>
        private string UpdateSecret()
        {
           int secretMaxCount = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo.SecretArea;

           // Remaining is the VIP level's allowance minus entries used. With 5 allowed and 5 used,
           // it is 0.
           int remainSecretCount = secretMaxCount - SingletonGeneric<DataManager>.Instance.getObject<SecretFieldSTable>().GetSecretUseCount();

           // Counts of 0 or below are wrapped in a red color tag, so 0 shows in red and 2 shows
           // plainly.
           string remainSecretCountText = remainSecretCount > 0 ? remainSecretCount.ToString() : "<color=#ff1800>%1</color>".Replace("%1", remainSecretCount.ToString());

           // %1 takes the remaining count and %2 the maximum. With 3 allowed and 1 used, that
           // gives 2 and 3.
           string retValue = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1003").Replace("%1", remainSecretCountText).Replace("%2", secretMaxCount.ToString());

           return retValue;
        }
    }
