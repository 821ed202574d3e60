/*
 * Detail panel for one legion building: it shows the image, name, level, remaining uses, current
 * and next production, and the upgrade condition or cost, and it holds one item for each position
 * in the building. OnOpenWindow receives the building type, reads the player's building data and
 * the CSV row for the current level, and caches the building id and upgrade cost. It then fills
 * the panel through UpdateCampState, UpdateBasicInfo, UpdateUpgradeState and UpdateProduceInfo,
 * and opens every position item with its data. The upgrade click checks leadership and funds
 * against the cached cost before it sends an upgrade request. Closing the panel tells the city
 * view to refresh its prompt arrows.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
using System.Text;

public class UI_Army_Building_Function : UI_Behaviour_Language
{
    #region 参数

    private Button button__close;
    private Button button__upgrade;

    private Text text__building_level;
    private Text text__produce_current;
    private Text text__produce_next;
    private Text text__times;
    private Text text__upgrade_condition;
    private Text text__capital_num;

    private Image image__building_coin;
    private Text text__building_name;

    private GameObject gameObject__buildingbg_hum;
    private GameObject gameObject__buildingbg_orc;

    private GameObject gameObject__frame_hum;
    private GameObject gameObject__frame_orc;

    private GameObject gameObject__Cost;

    /// <summary>
    /// Collected under Grid_Position including inactive children; item i is paired with entry i of
    /// the building's position list in OnOpenWindow.
    /// </summary>
    private UI_Army_Building_Function_Item[] _functionItemArrary;

    /// <summary>
    /// Prefix for building images in the human camp; UpdateBasicInfo appends the sprite name to it.
    /// </summary>
    private const string HUMAN_PATH = "ArmyBuilding/Building_Hum/";

    /// <summary>
    /// Prefix for building images in the orc camp, used in the same way as HUMAN_PATH.
    /// </summary>
    private const string ORC_PATH = "ArmyBuilding/Building_Orc/";

    private int _bulidType;

    private UI_Army_Building _uiArmyBuilding;

    /// <summary>
    /// Cached in OnOpenWindow and sent as buildingId in the upgrade request.
    /// </summary>
    private int _cacheBuildId;

    /// <summary>
    /// Upgrade cost of the current level, cached in OnOpenWindow; OnClick compares ArmyRich against
    /// it before it sends the request.
    /// </summary>
    private int _cacheUpgradeCost;

    #region 按钮状态管理
    private Tool_UIButtonController ButtonController__Upgrade = new Tool_UIButtonController();
    #endregion

    #region 文字着色器

    private ToolTextColour condition__ToolTextColour = new ToolTextColour();

    private ToolTextColour cost__ToolTextColour = new ToolTextColour();

    #endregion

    #region language
    private Text image__toptile;
    private Text image__upgrade;
    private Text image__Capital;
    #endregion

    #endregion

    #region 方法

    protected override void OnInitWindow()
    {
        _functionItemArrary = transform.Find("Grid_Position").GetComponentsInChildren<UI_Army_Building_Function_Item>(true);
        text__building_level = transform.Find("BuildingInfo/text__building_level").GetComponent<Text>();
        text__produce_current = transform.Find("BuildingInfo/text__produce_current").GetComponent<Text>();
        text__produce_next = transform.Find("BuildingInfo/text__produce_next").GetComponent<Text>();
        text__times = transform.Find("BuildingInfo/text__times").GetComponent<Text>();
        text__upgrade_condition = transform.Find("BuildingInfo/text__upgrade_condition").GetComponent<Text>();
        text__capital_num = transform.Find("BuildingInfo/Cost/text__capital_num").GetComponent<Text>();

        image__building_coin = transform.Find("BuildingInfo/image__building_coin").GetComponent<Image>();
        text__building_name = transform.Find("BuildingInfo/text__building_name").GetComponent<Text>();

        gameObject__Cost = transform.Find("BuildingInfo/Cost").gameObject;
        gameObject__buildingbg_hum = transform.Find("BuildingInfo/image__buildingbg_hum").gameObject;
        gameObject__buildingbg_orc = transform.Find("BuildingInfo/image__buildingbg_orc").gameObject;

        gameObject__frame_hum = transform.Find("BuildingInfo/image__frame_hum").gameObject;
        gameObject__frame_orc = transform.Find("BuildingInfo/image__frame_orc").gameObject;

        button__close = transform.Find("button__close").GetComponent<Button>();
        button__upgrade = transform.Find("BuildingInfo/button__upgrade").GetComponent<Button>();
        ButtonController__Upgrade.Register(button__upgrade);

        //着色器初始化
        condition__ToolTextColour.Register(text__upgrade_condition);
        cost__ToolTextColour.Register(text__capital_num);

        // Finds a sibling named ArmyBuilding under this panel's parent, so the panel has to sit
        // next to the city view in the hierarchy.
        _uiArmyBuilding = transform.parent.transform.Find("ArmyBuilding").GetComponent<UI_Army_Building>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__upgrade.gameObject).onClick = OnClick;

    }

    /// <summary>
    /// The close button closes the panel and refreshes the city arrows. The upgrade button does
    /// nothing while the button is disabled, and otherwise checks leadership and then ArmyRich
    /// before it sends the request.
    /// </summary>
    private void OnClick(GameObject go)
    {

        if (go == button__close.gameObject)
        {
            this.CloseWindow();
            // Runs after CloseWindow so the arrows on the city view reflect any position changes
            // made while the panel was open.
            _uiArmyBuilding.JudgePromote();
        }
        else if (go == button__upgrade.gameObject)
        {
            if (!button__upgrade.enabled)
            {
                return;
            }
            if (!ClientDateBase.Instance().ArmyData.isLeader())
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1049"));
                return;
            }
            else if (ClientDateBase.Instance().ArmyData.ArmyRich < _cacheUpgradeCost)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1056"));
                return;
            }
            // The number is cast to short and passed to Session.Send as the first argument
            // together with the request.
            int t = 1141;
            Msg.CS_LegionBuildingUpgrade sc = new Msg.CS_LegionBuildingUpgrade();
            sc.buildingId = _cacheBuildId;
            Session.Send((short)t, sc);
        }
    }

    /// <summary>
    /// objects[0] must be a boxed int holding the building type. The CSV row is looked up by that
    /// type and the building's current level. isMax is true when the row's NextProduce equals "-1",
    /// and that flag drives both the upgrade section and the next production line.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);

        _bulidType = (int)objects[0];
        bool ishuman = ClientDateBase.Instance().PlayerInfoData.Camp == (int)EnumData.Camp.Persion;
        #region 阵营ui状态切换
        UpdateCampState(ishuman);
        #endregion

        DataBaseSpace.ArmyBulidingData bulidingDate = ClientDateBase.Instance().ArmyData.GetBulidingInfo(_bulidType);
        C_Army_BulidInfo csvInfo = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyBuildInfo(_bulidType, bulidingDate.BulidLv);
        _cacheBuildId = bulidingDate.BulidId;
        _cacheUpgradeCost = csvInfo.UpgradeCost;
        bool isMax = csvInfo.NextProduce.Equals("-1");

        #region 建筑Info
        UpdateBasicInfo(ishuman, bulidingDate);
        #endregion

        #region 升级状态设置

        UpdateUpgradeState(isMax, bulidingDate, csvInfo);
        #endregion

        #region 产出

        UpdateProduceInfo(isMax, csvInfo);
        #endregion

        #region 角色信息
        // Assumes LegionBuildingInfoPoseList has at least as many entries as there are items. Each
        // item receives the type, the row's Time, its own position data and the building id, in
        // the order that item's OnOpenWindow reads them.
        for (int i = 0; i < _functionItemArrary.Length; i++)
        {
            _functionItemArrary[i].OpenWindow(_bulidType, csvInfo.Time, bulidingDate.LegionBuildingInfoPoseList[i], bulidingDate.BulidId);
        }
        #endregion

    }

    /// <summary>
    /// Picks the building image by the camp prefix plus a sprite name. The names match
    /// GetSpritePathByBuildType, but the prefix here depends on the camp.
    /// </summary>
    private void UpdateBasicInfo(bool ishuman, DataBaseSpace.ArmyBulidingData armyBulidingData)
    {
        #region 建筑内容信息

        string spriteName = string.Empty;
        switch (_bulidType)
        {
            case (int)EnumData.LegionBuildingType.gemstone:
                spriteName = "Gem";
                break;
            case (int)EnumData.LegionBuildingType.rune:
                spriteName = "Rune";
                break;
            case (int)EnumData.LegionBuildingType.material:
                spriteName = "Material";
                break;
            case (int)EnumData.LegionBuildingType.signia:
                spriteName = "Mark";
                break;
            case (int)EnumData.LegionBuildingType.coin:
                spriteName = "Coin";
                break;
        }
        string spritePath = new StringBuilder(ishuman ? HUMAN_PATH : ORC_PATH).Append(spriteName).ToString();
        image__building_coin.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite(spritePath);
        //次数
        int countLeft = 3 - armyBulidingData.BuildingUseCount;
        text__times.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("ArmyUI1074").Replace("%1", countLeft.ToString());

        //建筑名称
        text__building_name.text = UI_Army_Building.GetNameByBuildType(_bulidType);
        //等级
        text__building_level.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1045").Replace("%1", armyBulidingData.BulidLv.ToString());
        #endregion
    }

    private void UpdateCampState(bool ishuman)
    {
        gameObject__buildingbg_hum.SetActive(ishuman);
        gameObject__buildingbg_orc.SetActive(!ishuman);

        gameObject__frame_hum.SetActive(ishuman);
        gameObject__frame_orc.SetActive(!ishuman);
    }

    /// <summary>
    /// Upgrading is allowed when the building is not at max level and ArmyLevel is at least the
    /// BuildingLevel of the next level's row. For example, ArmyLevel 4 with a next-row
    /// BuildingLevel of 5 is not allowed, so the condition text shows 5. When upgrading is allowed,
    /// isEnagh compares ArmyRich with the current row's UpgradeCost.
    /// </summary>
    private void UpdateUpgradeState(bool isMax, DataBaseSpace.ArmyBulidingData armyBulidingData, C_Army_BulidInfo csvInfo)
    {
        bool allowUpgrade = false;
        bool isEnagh = false;
        int bulidingLimitLevel = -1;
        if (!isMax)
        {
            // Reads the row for the next level; at max level this lookup is skipped and the limit
            // stays -1.
            bulidingLimitLevel = SingletonGeneric<ResMan>.Instance.LoadCSV__ArmyBuildInfo(_bulidType, armyBulidingData.BulidLv + 1).BuildingLevel;
        }
        allowUpgrade = !isMax && !(ClientDateBase.Instance().ArmyData.ArmyLevel < bulidingLimitLevel);
        if (allowUpgrade)
        {
            isEnagh = ClientDateBase.Instance().ArmyData.ArmyRich >= csvInfo.UpgradeCost;
        }

        #region UI状态修改
        text__upgrade_condition.gameObject.SetActive(!allowUpgrade);
        gameObject__Cost.SetActive(allowUpgrade);
        text__capital_num.gameObject.SetActive(allowUpgrade);
        // The button is enabled only when upgrading is allowed and funds are enough, so a player
        // who lacks funds still sees the cost, tinted by changedTextColor(true).
        ButtonController__Upgrade.Set__IsEnable(allowUpgrade ? isEnagh : false);
        #endregion

        #region 升级状态处理
        if (allowUpgrade)
        {
            cost__ToolTextColour.changedTextColor(!isEnagh);
            text__capital_num.text = csvInfo.UpgradeCost.ToString();
        }
        else
        {
            // Shows the level requirement when the current row's ArmyLevel is not -1, and the
            // Army1051 text otherwise; the condition text is always tinted.
            text__upgrade_condition.text = csvInfo.ArmyLevel != -1 ? SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1048").Replace("%1", bulidingLimitLevel.ToString()) : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1051");
            condition__ToolTextColour.changedTextColor(true);
        }
        #endregion
    }

    /// <summary>
    /// CurrentProduce and NextProduce are themselves language keys, so they are resolved first and
    /// then put into %1 of the label templates.
    /// </summary>
    private void UpdateProduceInfo(bool isMax, C_Army_BulidInfo csvInfo)
    {
        text__produce_current.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1046").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_Language(csvInfo.CurrentProduce));

        text__produce_next.gameObject.SetActive(!isMax);
        if (!isMax)
        {
            text__produce_next.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Army1047").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_Language(csvInfo.NextProduce));
        }
    }

    #region 多语言

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        image__toptile = transform.Find("Title/text__title").GetComponent<Text>();
        image__upgrade = button__upgrade.transform.Find("text__upgrade").GetComponent<Text>();
        image__Capital = transform.Find("BuildingInfo/Cost/text__armyCapital").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image__toptile, "ArmyUI1011");
        SetLanguageImage(image__upgrade, "CommonUI1028");
        SetLanguageImage(image__Capital, "ArmyUI1053");
    }

    #endregion

    #endregion
}
