/*
 * Shows the player's camp city with five legion building buttons, gem, rune, material, mark and
 * coin, and opens the function panel for a clicked building once it is unlocked. OnInitWindow must
 * run first: it finds the city root objects, the buttons under the camp's city and the prompt
 * arrow on each button, and routes all five clicks to one handler. The handler stores the clicked
 * type in _bulidingType, asks ArmyData whether that building is open, and either shows a tip with
 * the required level or hands the type to UI_Army_Main. JudgePromote refreshes the arrows from
 * ArmyData. The two static helpers turn a building type into a display name or an icon path and
 * are also used by the function panel and its position items.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
using Msg;
using ProtoBuf;
using System.Text;
public class UI_Army_Building : UI_Behaviour_Language {

    #region 参数

    /// <summary>
    /// Root of the human city layout; OnOpenWindow makes it active only for the Persion camp.
    /// </summary>
    private GameObject gameObject__HumCity;

    /// <summary>
    /// Root of the orc city layout; OnOpenWindow makes it active only for the Orc camp.
    /// </summary>
    private GameObject gameObject__OrcCity;

    /// <summary>
    /// The five building buttons are found only under the city of the player's camp, so the other
    /// city's buttons are never wired to a click handler.
    /// </summary>
    private Button button__coin;

    private Button button__rune;

    private Button button__material;

    private Button button__mark;

    private Button button__gem;

    /// <summary>
    /// Each prompt arrow is the child named image__promptpoint of its building button, and
    /// JudgePromote sets whether it is shown.
    /// </summary>
    private GameObject gameObject__promote__coin;

    private GameObject gameObject__promote__rune;

    private GameObject gameObject__promote__material;

    private GameObject gameObject__promote__mark;

    private GameObject gameObject__promote__gem;

    /// <summary>
    /// Set through SetUiArmy; OnClick needs it to open the function panel for an unlocked building.
    /// </summary>
    private UI_Army_Main uiArmyMain;

    /// <summary>
    /// Building type of the last clicked button, written in OnClick and exposed read-only through
    /// BulidingType.
    /// </summary>
    private int _bulidingType;

    #region language

    /// <summary>
    /// Label texts for both cities are kept, so the city that is hidden still gets its labels
    /// translated in UpdateShowLanguage.
    /// </summary>
    private Text image_human_Building_Coin;

    private Text image_human_Building_Rune;

    private Text image_human_Building_Material;

    private Text image_human_Building_Mark;

    private Text image_human_Building_Gem;

    private Text image_orc_Building_Coin;

    private Text image_orc_Building_Rune;

    private Text image_orc_Building_Material;

    private Text image_orc_Building_Mark;

    private Text image_orc_Building_Gem;

    #endregion

    #endregion

    #region 方法

    /// <summary>
    /// Maps a LegionBuildingType value to its language key and returns the localized text from
    /// LoadCSV_Language; the keys match the button labels set in UpdateShowLanguage.
    /// </summary>
    static public string GetNameByBuildType(int buildType)
    {
        string langIndex = string.Empty;
        switch (buildType)
        {
            case (int)EnumData.LegionBuildingType.gemstone:
                langIndex = "ArmyUI1062";
                break;
            case (int)EnumData.LegionBuildingType.rune:
                langIndex = "ArmyUI1063";
                break;
            case (int)EnumData.LegionBuildingType.material:
                langIndex = "ArmyUI1064";
                break;
            case (int)EnumData.LegionBuildingType.signia:
                langIndex = "ArmyUI1065";
                break;
            case (int)EnumData.LegionBuildingType.coin:
                langIndex = "ArmyUI1066";
                break;
        }
        return SingletonGeneric<ResMan>.Instance.LoadCSV_Language(langIndex);

    }

    /// <summary>
    /// Builds the item icon path from the fixed prefix and the sprite name; for example, coin gives
    /// "ArmyBuilding/Building_ItemIcon/Coin". UI_Army_Building_Function_Item uses this path for its
    /// icon.
    /// </summary>
    static public string GetSpritePathByBuildType(int buildType)
    {
        string spriteName = string.Empty;
        switch (buildType)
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

        StringBuilder path = new StringBuilder("ArmyBuilding/Building_ItemIcon/").Append(spriteName);
        return path.ToString();
    }

    #endregion

    #region 各种属性

    public int BulidingType
    {
        get
        {
            return _bulidingType;
        }
    }

    #endregion
    #region 功能函数

    /// <summary>
    /// Runs InitWindow before it stores the main view, so it must be called before any button can
    /// be clicked.
    /// </summary>
    public void SetUiArmy(UI_Army_Main uiArmy)
    {
        this.InitWindow();
        uiArmyMain = uiArmy;
    }

    #endregion

    #region 成员函数

    #region 基类函数

    protected override void OnInitWindow()
    {
        gameObject__HumCity = transform.Find("HumCity").gameObject;
        gameObject__OrcCity = transform.Find("OrcCity").gameObject;

        // Any camp other than Persion uses the OrcCity prefix here, while OnOpenWindow only
        // toggles the cities for Persion and Orc.
        string CityName = ClientDateBase.Instance().PlayerInfoData.Camp == (int)EnumData.Camp.Persion ? "HumCity/" : "OrcCity/";
        #region 建筑按钮
        button__coin = transform.Find(CityName + "button__coin").GetComponent<Button>();
        button__rune = transform.Find(CityName + "button__rune").GetComponent<Button>();
        button__material = transform.Find(CityName + "button__material").GetComponent<Button>();
        button__mark = transform.Find(CityName + "button__mark").GetComponent<Button>();
        button__gem = transform.Find(CityName + "button__gem").GetComponent<Button>();
        #endregion

        #region 建筑按钮上的箭头提示
        gameObject__promote__coin = button__coin.transform.Find("image__promptpoint").gameObject;
        gameObject__promote__rune = button__rune.transform.Find("image__promptpoint").gameObject;
        gameObject__promote__material = button__material.transform.Find("image__promptpoint").gameObject;
        gameObject__promote__mark = button__mark.transform.Find("image__promptpoint").gameObject;
        gameObject__promote__gem = button__gem.transform.Find("image__promptpoint").gameObject;
        #endregion

        // All five buttons share OnClick, which tells them apart by comparing the sender against
        // each button's gameObject.
        UGUI_EventListener.Get(button__coin.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__material.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__rune.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__mark.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__gem.gameObject).onClick = OnClick;

    }

    /// <summary>
    /// Turns the clicked button into a building type, checks with ArmyData that the building is
    /// open and then asks UI_Army_Main to show the function panel for that type. If go matches no
    /// button, the previous _bulidingType is kept.
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (go == button__coin.gameObject)
        {
            _bulidingType = (int)EnumData.LegionBuildingType.coin;
        }
        else if (go == button__material.gameObject)
        {
            _bulidingType = (int)EnumData.LegionBuildingType.material;
        }
        else if (go == button__rune.gameObject)
        {
            _bulidingType = (int)EnumData.LegionBuildingType.rune;
        }
        else if (go == button__mark.gameObject)
        {
            _bulidingType = (int)EnumData.LegionBuildingType.signia;
        }
        else if (go == button__gem.gameObject)
        {
            _bulidingType = (int)EnumData.LegionBuildingType.gemstone;
        }
        int limitLv;
        // limitLv is the level returned by ArmyData when the building is still locked; it is only
        // read in the tip below.
        if (!ClientDateBase.Instance().ArmyData.JudgeArmyBulidingCanOpen(_bulidingType, out limitLv))
        {
            // In the tip text, %1 is replaced with the required level and %2 with the localized
            // building name.
            string tips = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("ArmyUI1073").Replace("%1", limitLv.ToString()).Replace("%2", GetNameByBuildType(_bulidingType));
            ErrorDialog.ShowTips(tips);
            return;
        }
        uiArmyMain.Pop__BulidingFunctionPanel(_bulidingType);

    }

    /// <summary>
    /// Shows only the city of the player's camp and then refreshes the prompt arrows. Camps other
    /// than Persion and Orc leave both cities in their current active state.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        switch (ClientDateBase.Instance().PlayerInfoData.Camp)
        {
            case (int)EnumData.Camp.Persion:
                gameObject__HumCity.SetActive(true);
                gameObject__OrcCity.SetActive(false);
                break;
            case (int)EnumData.Camp.Orc:
                gameObject__HumCity.SetActive(false);
                gameObject__OrcCity.SetActive(true);
                break;
        }
        JudgePromote();
    }

    /// <summary>
    /// If any building already has an occupied position, every arrow is hidden. Otherwise each
    /// arrow follows JudgeBulidingCanPromote for its own type. UI_Army_Building_Function also calls
    /// this when its panel closes.
    /// </summary>
    public void JudgePromote()
    {
        if (ClientDateBase.Instance().ArmyData.JudgeAnyBulidingIsInPosition())
        {
            gameObject__promote__gem.SetActive(false);
            gameObject__promote__rune.SetActive(false);
            gameObject__promote__coin.SetActive(false);
            gameObject__promote__mark.SetActive(false);
            gameObject__promote__material.SetActive(false);
        }
        else
        {
            gameObject__promote__gem.SetActive(ClientDateBase.Instance().ArmyData.JudgeBulidingCanPromote((int)EnumData.LegionBuildingType.gemstone));
            gameObject__promote__rune.SetActive(ClientDateBase.Instance().ArmyData.JudgeBulidingCanPromote((int)EnumData.LegionBuildingType.rune));
            gameObject__promote__coin.SetActive(ClientDateBase.Instance().ArmyData.JudgeBulidingCanPromote((int)EnumData.LegionBuildingType.coin));
            gameObject__promote__mark.SetActive(ClientDateBase.Instance().ArmyData.JudgeBulidingCanPromote((int)EnumData.LegionBuildingType.signia));
            gameObject__promote__material.SetActive(ClientDateBase.Instance().ArmyData.JudgeBulidingCanPromote((int)EnumData.LegionBuildingType.material));
        }
    }

    #region 多语言

    /// <summary>
    /// The label paths are fixed to both HumCity and OrcCity, whatever the player's camp.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        #region 人类城市
        image_human_Building_Coin = transform.Find("HumCity/button__coin/text__word").GetComponent<Text>();
        image_human_Building_Rune = transform.Find("HumCity/button__rune/text__word").GetComponent<Text>();
        image_human_Building_Material = transform.Find("HumCity/button__material/text__word").GetComponent<Text>();
        image_human_Building_Mark = transform.Find("HumCity/button__mark/text__word").GetComponent<Text>();
        image_human_Building_Gem = transform.Find("HumCity/button__gem/text__word").GetComponent<Text>();
        #endregion

        #region 兽人城市
        image_orc_Building_Coin = transform.Find("OrcCity/button__coin/text__word").GetComponent<Text>();
        image_orc_Building_Rune = transform.Find("OrcCity/button__rune/text__word").GetComponent<Text>();
        image_orc_Building_Material = transform.Find("OrcCity/button__material/text__word").GetComponent<Text>();
        image_orc_Building_Mark = transform.Find("OrcCity/button__mark/text__word").GetComponent<Text>();
        image_orc_Building_Gem = transform.Find("OrcCity/button__gem/text__word").GetComponent<Text>();
        #endregion
    }

    /// <summary>
    /// Each label key is the same key that GetNameByBuildType uses for that building type.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image_human_Building_Coin, "ArmyUI1066");
        SetLanguageImage(image_human_Building_Rune, "ArmyUI1063");
        SetLanguageImage(image_human_Building_Material, "ArmyUI1064");
        SetLanguageImage(image_human_Building_Mark, "ArmyUI1065");
        SetLanguageImage(image_human_Building_Gem, "ArmyUI1062");

        SetLanguageImage(image_orc_Building_Coin, "ArmyUI1066");
        SetLanguageImage(image_orc_Building_Rune, "ArmyUI1063");
        SetLanguageImage(image_orc_Building_Material, "ArmyUI1064");
        SetLanguageImage(image_orc_Building_Mark, "ArmyUI1065");
        SetLanguageImage(image_orc_Building_Gem, "ArmyUI1062");
    }

    #endregion

    #endregion

    #endregion

}
