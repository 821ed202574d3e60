/*
 * Fills the equipment forge panel and sends the forge request. OnInitWindow must run first: it
 * caches every child widget, registers the button and colour helpers, wires the click handlers and
 * fetches the forge controller. Each OnOpenWindow then shows one EquipInFo: its icon, its quality
 * label, the forge-limit message and two property rows. It also lays out up to two material slots
 * plus one money slot. For each cost it colours the amount against what the player holds in the
 * bag or currency data. Clicking the forge button checks the controller again before sending
 * CS_EQUIP_FORGE, and clicking a material icon opens its tip.
 */
using UnityEngine;
using UnityEngine.UI;

using UI_Enum;



/// <summary>
/// Ui_Hero_EquipInfo_Forge
/// </summary>
public class Ui_Hero_EquipInfo_Forge : UI_Behaviour_Language {

    private Image image__equip_icon;
    private Text text__forgelimit;
    private Text text__equip_quality;

    /// <summary>
    /// Label of the first property row, set to the localized name of the first EquipPropertyMap
    /// key.
    /// </summary>
    private Text image__propertygrowth1;
    private Text text__iniproperty1;
    private Text text__propertygrowth1;

    private Text image__propertygrowth2;
    private Text text__iniproperty2;
    private Text text__propertygrowth2;

    /// <summary>
    /// Slots 1 and 2 hold forge materials taken from the equipment's need lists, and slot 3 always
    /// holds the money cost.
    /// </summary>
    private Image material1_image__item_icon;
    private Text material1_text__item_num;

    private Image material2_image__item_icon;
    private Text material2_text__item_num;

    private Image material3_image__item_icon;
    private Text material3_text__item_num;


    private GameObject gameObject__Material1;
    private GameObject gameObject__Material2;
    private GameObject gameObject__Material3;

    private Button button_forge;

    /// <summary>
    /// Set by OnOpenWindow and read later by the click handlers, so they describe the equipment
    /// shown most recently.
    /// </summary>
    private EquipInFo _equipInfo;
    /// <summary>
    /// Cleared on each open and filled only for the slots that open shows, then handed to ShowTips
    /// by OnClick2.
    /// </summary>
    private C_ItemInfo iteminfo1;
    private C_ItemInfo iteminfo2;
    private CoinCVO coininfo;

    private Text image__Language_StrengthenEffect;
    private Text image__Language_Material;
    private Text image__Language_button__forge;

    /// <summary>
    /// One colour helper per amount label; each is bound to its Text in OnInitWindow, then coloured
    /// by comparing the required amount with the amount owned.
    /// </summary>
    private ToolTextColour material1ToolTextColour = new ToolTextColour();
    private ToolTextColour material2ToolTextColour = new ToolTextColour();
    private ToolTextColour material3ToolTextColour = new ToolTextColour();

    /// <summary>
    /// Looks up every widget by its hierarchy path, so renaming a child object in the prefab breaks
    /// the matching Find.
    /// </summary>
    protected override void OnInitWindow() {
        image__equip_icon = transform.Find("IconMask/image__equip_icon").GetComponent<Image>();
        text__equip_quality = transform.Find("image__equip_quality/text__equip_quality").GetComponent<Text>();
        text__forgelimit = transform.Find("text__forgelimit").GetComponent<Text>();

        image__propertygrowth1 = transform.Find("StrengthenEffect/Property1/text__property").GetComponent<Text>();
        text__iniproperty1 = transform.Find("StrengthenEffect/Property1/text__iniproperty1").GetComponent<Text>();
        text__propertygrowth1 = transform.Find("StrengthenEffect/Property1/text__propertygrowth1").GetComponent<Text>();

        image__propertygrowth2 = transform.Find("StrengthenEffect/Property2/text__property").GetComponent<Text>();
        text__iniproperty2= transform.Find("StrengthenEffect/Property2/text__iniproperty2").GetComponent<Text>();
        text__propertygrowth2 = transform.Find("StrengthenEffect/Property2/text__propertygrowth2").GetComponent<Text>();

        material1_image__item_icon = transform.Find("ForgeConsume/Material1/Image/image__item_icon").GetComponent<Image>();
        // IsfunctionOpen is read only here, so when it is off the icons never receive clicks and
        // OnClick2 cannot fire for them.
        material1_image__item_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;

        material1_text__item_num = transform.Find("ForgeConsume/Material1/text__item_num").GetComponent<Text>();

        material2_image__item_icon = transform.Find("ForgeConsume/Material2/Image/image__item_icon").GetComponent<Image>();
        material2_image__item_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;
        material2_text__item_num = transform.Find("ForgeConsume/Material2/text__item_num").GetComponent<Text>();

        material3_image__item_icon = transform.Find("ForgeConsume/Material3/Image/image__item_icon").GetComponent<Image>();
        material3_image__item_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;
        material3_text__item_num = transform.Find("ForgeConsume/Material3/text__item_num").GetComponent<Text>();

        button_forge = transform.Find("button__forge").GetComponent<Button>();

        // The slot root is the parent of the amount label; OnOpenWindow toggles these roots to
        // show or hide whole slots.
        gameObject__Material1 = material1_text__item_num.transform.parent.gameObject;
        gameObject__Material2 = material2_text__item_num.transform.parent.gameObject;
        gameObject__Material3 = material3_text__item_num.transform.parent.gameObject;
        _buttonController.Register(button_forge);
        material1ToolTextColour.Register(material1_text__item_num);
        material2ToolTextColour.Register(material2_text__item_num);
        material3ToolTextColour.Register(material3_text__item_num);

        UGUI_EventListener.Get(button_forge.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(material1_image__item_icon.gameObject).onClick = OnClick2;
        UGUI_EventListener.Get(material2_image__item_icon.gameObject).onClick = OnClick2;
        UGUI_EventListener.Get(material3_image__item_icon.gameObject).onClick = OnClick2;
        // Only CanSendForgeRequestToSever reads this controller, so opening the window before init
        // would fail there.
        controller = ClientControllerCenter.Instance().ClientControllerHero.GetForgeController();
    }

    /// <summary>
    /// Initialised at declaration, so it already exists when OnInitWindow registers the forge
    /// button with it.
    /// </summary>
    private Tool_UIButtonController _buttonController = new Tool_UIButtonController();

    private Controller_Hero_Forge controller;

    /// <summary>
    /// Expects objects[0] to be the EquipInFo. Any extra argument only triggers the forge effect.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects) {

        EquipInFo equip = objects[0] as EquipInFo;
        // On a missing or wrong-typed argument it returns early, and every widget keeps the
        // previous equipment's values.
        if (equip == null) { return; }
        _equipInfo = equip;

        if(objects.Length>1 ){ ShowUiEffect() ;}
        // Shows the quality after forging. For example, Quality 3 with a next ID shows "+4", and
        // Quality 3 with NextID -1 shows "+3".
        text__equip_quality.text = "+" + ((equip.NextID == -1) ? equip.Quality : (equip.Quality + 1));
        Sprite equipSpr = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/EquipIcon/" + equip.EquipIcon);
        image__equip_icon.sprite = equipSpr;


        string tempStr = null;
        string quality; string num; string temp1; string temp2; string temp3;
        int count;

        quality = equip.Quality.ToString();
        if (equip.NextID == -1)//已满阶
        {
            // NextID -1 is treated as the final tier, so the fixed HeroEquip1002 message is shown.
            tempStr =SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1002",false,false);
            text__forgelimit.enabled = true;
            text__forgelimit.text = tempStr;
        }
        else//强化到达上限，并且可以跳转下一品级
        {
        
            // When strengthening has reached its limit, tempStr is left null.
            if (equip.StrengthenLv >= equip.StrengthtenLimit)
            {
                text__forgelimit.enabled = false;
            }
            else
            {
                // Otherwise the message names the strengthen limit and the next tier's quality.
                // For example, a limit of 20 and a next-equipment quality of 4 give "%1"→"20" and
                // "%2"→"4".
                tempStr = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1003",false,false);
                num = equip.StrengthtenLimit.ToString();
                tempStr = tempStr.Replace("%1", num);
                if (equip.NextID != -1)
                {
                    quality = SingletonGeneric<ResMan>.Instance.LoadCSV_EquipInfo(equip.NextID).Quality.ToString();
                }
                tempStr = tempStr.Replace("%2", quality);
            }
            text__forgelimit.enabled = true;
            text__forgelimit.text = tempStr;
        }

        {//showdata
            // The property rows index EquipPropertyMap[0] and [1], so the equipment needs at least
            // two entries.
            image__propertygrowth1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(
                    "Property" + equip.EquipPropertyMap[0].Key,false,false
                    );
            // Of the three strings returned, this row shows the first and the third.
            EquipInFo.GetEquipPropertyData(equip,0,out temp1,out temp2,out temp3);
            text__iniproperty1.text =temp1;
            text__propertygrowth1.text =temp3;

            image__propertygrowth2.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(
                    "Property" + equip.EquipPropertyMap[1].Key,false,false
                    );
            EquipInFo.GetEquipPropertyData(equip,1,out temp1,out temp2,out temp3);

            text__iniproperty2.text = temp1;
            text__propertygrowth2.text = temp3;
        }
        {
            // The button state is set before the cost section, because the early returns below
            // would otherwise skip it.
            SetButtonCondition();
            iteminfo1 = null;
            iteminfo2 = null;
            coininfo = null;
        }

        // All slots are hidden first. If there is no money cost (key -1) or no material, the
        // method returns and the panel shows no cost at all.
        count = equip.EquipForgeNeedIDList.Count;
        gameObject__Material1.SetActive(false);
        gameObject__Material2.SetActive(false);
        gameObject__Material3.SetActive(false);
     {  
        UI_struct.Map map=  equip.ForgeNeedMoney;
        if (map.Key == -1) { return; }
        if (count == 0) { return; }

        if (count >= 1)
        {
            gameObject__Material1.SetActive(true);

            iteminfo1 = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(equip.EquipForgeNeedIDList[0]);
            material1_image__item_icon.sprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/ItemIcon/" + iteminfo1.ItemIcon);

            // The required amount is stored on the loaded item info so that the tip opened from
            // this icon shows it.
            iteminfo1.Count = equip.EquipForgeNeedValueList[0];
            material1_text__item_num.text = iteminfo1.Count.ToString();
            // The colour compares the required amount with the owned count of that item in the
            // EqpMaterial bag.
            material1ToolTextColour.changedTextColor(
                equip.EquipForgeNeedValueList[0],
                ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(UIBagTypeEnum.EqpMaterial, equip.EquipForgeNeedIDList[0])
                );
        }

        // Only the first two material IDs are shown; any further entries are not displayed.
        if (count >= 2)
        {

            gameObject__Material2.SetActive(true);
            iteminfo2 = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(equip.EquipForgeNeedIDList[1]);
            material2_image__item_icon.sprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/ItemIcon/" + iteminfo2.ItemIcon);
            iteminfo2.Count = equip.EquipForgeNeedValueList[1];
            material2_text__item_num.text = iteminfo2.Count.ToString();
            material2ToolTextColour.changedTextColor(
                equip.EquipForgeNeedValueList[1],
                ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(UIBagTypeEnum.EqpMaterial, equip.EquipForgeNeedIDList[1])
                );
        }

        // Reached only when a money cost exists and at least one material exists. The money slot
        // is always the third one.
        gameObject__Material3.SetActive(true);
        coininfo = SingletonGeneric<ResMan>.Instance.LoadCSV_coinInFo(equip.ForgeNeedMoney.Key);
        coininfo.Count = equip.ForgeNeedMoney.Value;
        // The icon path is built from the currency Id and loaded asynchronously into the image, so
        // the sprite may appear after this method returns.
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/Icon"+ coininfo.Id, material3_image__item_icon, null);
        material3ToolTextColour.SetNumCount(coininfo.Count);
        // Colours the money amount against the player's balance of that currency type.
        material3ToolTextColour.changedTextColor(
             equip.ForgeNeedMoney.Value,
            ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue(equip.ForgeNeedMoney.Key));
            
   } 
    }


    /// <summary>
    /// Checks the controller again at click time, so the request is not sent when forging is no
    /// longer allowed even if the button looks enabled.
    /// </summary>
    void OnClick(GameObject go) {
        if (go == button_forge.gameObject) {
            if (CanSendForgeRequestToSever()) {
                SendForgeRequestToSever();
            }
           
        }
    }

    /// <summary>
    /// Picks the tip by the clicked icon. Slots that this open did not fill pass a null info.
    /// </summary>
    void OnClick2(GameObject go)
    {
        if (go == material1_image__item_icon.gameObject)
        {
            UI_TipsManager.ShowTips(this.iteminfo1);
        }
        else if (go == material2_image__item_icon.gameObject)
        {
            UI_TipsManager.ShowTips(this.iteminfo2);
        }
        else if (go == material3_image__item_icon.gameObject)
        {
            UI_TipsManager.ShowTips(this.coininfo);
        }
    }




    void SetButtonCondition() {

        _buttonController.Set__IsEnable(CanSendForgeRequestToSever());

   }

    bool CanSendForgeRequestToSever() {
        return controller.JudgeEquipCanForge(_equipInfo);
    }


    /// <summary>
    /// The request carries only the server ID of the equipment and the hero ID. The small loading
    /// indicator is shown right after sending.
    /// </summary>
    void SendForgeRequestToSever() {

        var request = new Msg.CS_EquipUpgradeQuality();
        request.equipId = _equipInfo.EqpSeverID;
        request.heroId = _equipInfo.HeroID;
        Session.Send(MsgCode.CS_EQUIP_FORGE, request);
        Session.ShowSmallLoading__WhenSendRequestToSever();

    }


    void ShowUiEffect()
    {
        System_UIEffect effectSys = ClientSystem.Instance.GetSystem<System_UIEffect>();
        // Plays UI_effect_008 as a child of the equipment icon, offset by (-500, -5, 0).
        effectSys.ShowUiEffect("UI_effect_008", new Vector3(-500, -5, 0), image__equip_icon.gameObject, 1);
    }


    /// <summary>
    /// Caches the three static labels by path for UpdateShowLanguage.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image__Language_StrengthenEffect = transform.Find("StrengthenEffect/text__forgeEffect").GetComponent<Text>();
        image__Language_Material = transform.Find("ForgeConsume/text__material").GetComponent<Text>();
        image__Language_button__forge = transform.Find("button__forge/text__forge").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(image__Language_StrengthenEffect, "HeroUI1042", false);
        // Only the material heading passes true as the last argument; the other two pass false.
        SetLanguageImage(image__Language_Material, "HeroUI1043",true);
        SetLanguageImage(image__Language_button__forge, "HeroUI1031", false);
    }
}
