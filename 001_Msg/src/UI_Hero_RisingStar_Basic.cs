/*
 * Shows the preview for raising a hero by one star quality. OnInitWindow finds every child widget
 * by path and wires the three cost icons to one click handler. OnOpenWindow takes the current
 * C_HeroInFo and derives its next-quality counterpart. It then fills the portraits and stars for
 * both, the growth values with their gains, and the cost slots. The cost step caches the item and
 * coin info that later clicks pass to UI_TipsManager, and it ends by setting the button state on
 * the parent UI_Hero_RisingStar. The language overrides at the end find and fill the static
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_Hero_RisingStar_Basic : UI_Behaviour_Language {

    #region 前面英雄 后面英雄的Image显示区
    private Image image__before_hero_icon;
    private Image image__before_IconFrame;
    private Image[] image_starBefore_Arrary;

    private Image image__after_hero_icon;
    private Image image__after_IconFrame;
    private Image[] image_starAfter_Arrary;


    #endregion

    #region 属性成长

    private Text text__hpgrowth_current;
    private Text text__hpgrowth_add;
    private Text text__speedgrowth_current;
    private Text text__speedgrowth_add;
    private Text text__atkgrowth_current;
    private Text text__atkgrowth_add;
    private Text text__defgrowth_current;
    private Text text__defgrowth_add;
    private Text text__matkgrowth_current;
    private Text text__matkgrowth_add;
    private Text text__mdefgrowth_current;
    private Text text__mdefgrowth_add;


    #endregion


    #region 升星消耗
    private GameObject gameObject_material_one;
    private Image image__material1_icon;
    private Text text__material1_num;


    private GameObject gameObject_material_two;
    private Image image__material2_icon;
    private Text text__material2_num;

    private GameObject gameObject_material_three;
    private Image image__material3_icon;
    private Text text__material3_num;

    /// <summary>
    /// Each colouring helper is registered with one count Text in OnInitWindow. Items call
    /// changedTextColor with the required and owned counts; the coin calls it with a single bool.
    /// </summary>
    private ToolTextColour toolTextColourMaterial1 = new ToolTextColour();
    private ToolTextColour toolTextColourMaterial2 = new ToolTextColour();
    private ToolTextColour toolTextColourMaterial3 = new ToolTextColour();

    #endregion

    /// <summary>
    /// This is taken from transform.parent in OnInitWindow. UpdateShowNeedResoures calls
    /// SetButtonState on it, so this panel's parent must carry a UI_Hero_RisingStar.
    /// </summary>
    UI_Hero_RisingStar _uiHeroRisingStar;
    protected override void OnInitWindow()
    {
        #region 添加 升星前后的星级图片
        image__before_hero_icon = transform.Find("RisingBefore/IconMask/image__hero_icon").GetComponent<Image>();
        image__before_IconFrame = transform.Find("RisingBefore/image__color_frame").GetComponent<Image>();
        // Passing true includes inactive children, so hidden star images are still collected for
        // UpdateStarShow. Unity also includes an Image on the Stars object itself, if it has one.
        image_starBefore_Arrary = transform.Find("RisingBefore/Stars").GetComponentsInChildren<Image>(true);
        image__after_hero_icon = transform.Find("RisingAfter/IconMask/image__hero_icon").GetComponent<Image>();
        image__after_IconFrame = transform.Find("RisingAfter/image__color_frame").GetComponent<Image>();
        image_starAfter_Arrary = transform.Find("RisingAfter/Stars").GetComponentsInChildren<Image>(true);

        #endregion
        #region 成长属性区
        text__hpgrowth_current = transform.Find("PropertyGrowth/Property_HpGrowth/text__hpgrowth_current").GetComponent<Text>();
        text__hpgrowth_add = transform.Find("PropertyGrowth/Property_HpGrowth/text__hpgrowth_add").GetComponent<Text>();
        text__speedgrowth_current = transform.Find("PropertyGrowth/Property_SpeedGrowth/text__speedgrowth_current").GetComponent<Text>();
        text__speedgrowth_add = transform.Find("PropertyGrowth/Property_SpeedGrowth/text__speedgrowth_add").GetComponent<Text>();
        text__atkgrowth_current = transform.Find("PropertyGrowth/Property_AtkGrowth/text__atkgrowth_current").GetComponent<Text>();
        text__atkgrowth_add = transform.Find("PropertyGrowth/Property_AtkGrowth/text__atkgrowth_add").GetComponent<Text>();
        text__defgrowth_current = transform.Find("PropertyGrowth/Property_DefGrowth/text__defgrowth_current").GetComponent<Text>();
        text__defgrowth_add = transform.Find("PropertyGrowth/Property_DefGrowth/text__defgrowth_add").GetComponent<Text>();
        text__matkgrowth_current = transform.Find("PropertyGrowth/Property_MatkGrowth/text__matkgrowth_current").GetComponent<Text>();
        text__matkgrowth_add = transform.Find("PropertyGrowth/Property_MatkGrowth/text__matkgrowth_add").GetComponent<Text>();
        text__mdefgrowth_current = transform.Find("PropertyGrowth/Property_MdefGrowth/text__mdefgrowth_current").GetComponent<Text>();
        text__mdefgrowth_add = transform.Find("PropertyGrowth/Property_MdefGrowth/text__mdefgrowth_add").GetComponent<Text>();

        #endregion
        #region 升星消耗资源显示区域
        gameObject_material_one = transform.Find("RisingConsume/Item1").gameObject;
        image__material1_icon = transform.Find("RisingConsume/Item1/Image/image__item_icon").GetComponent<Image>();
        text__material1_num = transform.Find("RisingConsume/Item1/text__item_num").GetComponent<Text>();

        gameObject_material_two = transform.Find("RisingConsume/Item2").gameObject;
        image__material2_icon = transform.Find("RisingConsume/Item2/Image/image__item_icon").GetComponent<Image>();
        text__material2_num = transform.Find("RisingConsume/Item2/text__item_num").GetComponent<Text>();

        gameObject_material_three = transform.Find("RisingConsume/Item3").gameObject;
        image__material3_icon = transform.Find("RisingConsume/Item3/Image/image__item_icon").GetComponent<Image>();
        text__material3_num = transform.Find("RisingConsume/Item3/text__item_num").GetComponent<Text>();

        #endregion

		// UI_TipsManager.IsfunctionOpen is read only here. While raycastTarget is false, the icons
		// get no pointer events, so OnClcik cannot fire.
		image__material1_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;
		image__material2_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;
		image__material3_icon.raycastTarget = UI_TipsManager.IsfunctionOpen;

		// All three icons share one handler, which tells them apart by comparing the clicked
		// GameObject.
		UGUI_EventListener.Get(image__material1_icon.gameObject).onClick = OnClcik;
		UGUI_EventListener.Get(image__material2_icon.gameObject).onClick = OnClcik;
		UGUI_EventListener.Get(image__material3_icon.gameObject).onClick = OnClcik;

		_uiHeroRisingStar = transform.parent.GetComponent<UI_Hero_RisingStar>();

		toolTextColourMaterial1.Register (text__material1_num);
		toolTextColourMaterial2.Register (text__material2_num);
		toolTextColourMaterial3.Register (text__material3_num);
    }

	/// <summary>
	/// ShowGeneralMaterial and ShowCoinMaterial fill these on each open. A field that is not
	/// refreshed keeps its last value; for example, iteminfo2 is not refreshed when the list has
	/// one entry, but its slot is hidden then.
	/// </summary>
	C_ItemInfo iteminfo1;
	C_ItemInfo iteminfo2;
	CoinCVO coininfo;
	private void OnClcik(GameObject go)
	{
		// Slots 1 and 2 pass their item info, and slot 3 passes the coin info whose Count was set
		// to the required amount.
		if (go==image__material1_icon.gameObject) 
		{
			UI_TipsManager.ShowTips(iteminfo1);
		}
		else if (go==image__material2_icon.gameObject) 
		{
			UI_TipsManager.ShowTips(iteminfo2);
		}
		else if (go==image__material3_icon.gameObject) 
		{
			UI_TipsManager.ShowTips(coininfo);
		}

	}

    protected override void OnOpenWindow(params object[] objects)
    {
        // Only the first argument is used, and it is cast directly to C_HeroInFo.
        C_HeroInFo curCHeroInfo = (C_HeroInFo)objects[0];
        // Info is loaded by the same Id and set to the current quality plus one. Comparing it with
        // the current info then gives the gain from one upgrade step.
        C_HeroInFo afterCHeroInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(curCHeroInfo.Id);
        afterCHeroInfo.UpdateHeroQulity(curCHeroInfo.HeroQulity + 1);
        //现实星级信息
        UpdateShowIcon_Image(curCHeroInfo, afterCHeroInfo);
        //显示成长属性
        UpdateShowProperty_Text(curCHeroInfo, afterCHeroInfo);
        //显示消耗资源
        UpdateShowNeedResoures(curCHeroInfo);
    }

    /// <summary>
    /// 更新图片显示
    /// </summary>
    /// <param name="_heroInFo"></param>
    /// <param name="_afterCHeroInFo"></param>
    private void UpdateShowIcon_Image(C_HeroInFo _heroInFo, C_HeroInFo _afterCHeroInFo)
    {
        //显示标志颜色
        image__before_IconFrame.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadHeroFrameRectColor(_heroInFo.HeroColor);
        //显示英雄头像
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(_heroInFo.Id), image__before_hero_icon);
        //显示星级信息
        
        UI_Behaviour_Helper.UpdateStarShow(_heroInFo.HeroStar, image_starBefore_Arrary, _heroInFo.HeroColor);


        #region 后面的英雄的显示信息

       
        //显示标志颜色
        image__after_IconFrame.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadHeroFrameRectColor(_afterCHeroInFo.HeroColor);
        //显示英雄头像
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync(GamePathUtil.GetHeroIconPath(_afterCHeroInFo.Id), image__after_hero_icon);
        //显示星级信息
        UI_Behaviour_Helper.UpdateStarShow(_afterCHeroInFo.HeroStar, image_starAfter_Arrary, _afterCHeroInFo.HeroColor);

        #endregion
    }

    private void UpdateShowProperty_Text(C_HeroInFo _heroInFo,C_HeroInFo _afterCHeroInfo)
    {
        // The current value is truncated by the int cast, while the gain is the difference
        // formatted with one decimal. For example, a current 12.7 and an after value of 15.2 show
        // "12" and "2.5".
        text__hpgrowth_current.text = ((int)_heroInFo.HPTalent).ToString();
        text__hpgrowth_add.text = (_afterCHeroInfo.HPTalent - _heroInFo.HPTalent).ToString("f1");
        text__speedgrowth_current.text = ((int)_heroInFo.SpeedTalent).ToString();
        text__speedgrowth_add.text = (_afterCHeroInfo.SpeedTalent - _heroInFo.SpeedTalent).ToString("f1");
        text__atkgrowth_current.text = ((int)_heroInFo.AtkTalent).ToString();
        text__atkgrowth_add.text = (_afterCHeroInfo.AtkTalent - _heroInFo.AtkTalent).ToString("f1");
        text__defgrowth_current.text = ((int)_heroInFo.DefTalent).ToString();
        text__defgrowth_add.text = (_afterCHeroInfo.DefTalent - _heroInFo.DefTalent).ToString("f1");
        text__matkgrowth_current.text = ((int)_heroInFo.MatkTalent).ToString();
        text__matkgrowth_add.text = (_afterCHeroInfo.MatkTalent - _heroInFo.MatkTalent).ToString("f1");
        text__mdefgrowth_current.text = ((int)_heroInFo.MdefTalent).ToString();
        text__mdefgrowth_add.text = (_afterCHeroInfo.MdefTalent - _heroInFo.MdefTalent).ToString("f1");
    }
    private void UpdateShowNeedResoures(C_HeroInFo _heroInFo)
    {
        // Both item slots are hidden first. A list count other than 1 or 2 (such as 0 or 3)
        // therefore leaves them hidden and fills no item info.
        gameObject_material_two.SetActive(false);
        gameObject_material_one.SetActive(false);
        if (_heroInFo.RisingStarItemList.Count==1)
        {
           
            gameObject_material_one.SetActive(true);
            ShowGeneralMaterial(_heroInFo,out iteminfo1,0, image__material1_icon, text__material1_num, toolTextColourMaterial1);
        }
        else if (_heroInFo.RisingStarItemList.Count == 2)
        {
            gameObject_material_one.SetActive(true);
            gameObject_material_two.SetActive(true);
            ShowGeneralMaterial(_heroInFo,out iteminfo1, 0,image__material1_icon, text__material1_num, toolTextColourMaterial1);
            ShowGeneralMaterial(_heroInFo,out iteminfo2, 1,image__material2_icon, text__material2_num, toolTextColourMaterial2);
        }
        //判断是否有金币,显示材料3
        gameObject_material_three.SetActive(_heroInFo.CoinCost[0].Key != (-1));
        if (_heroInFo.CoinCost[0].Key != (-1))
        {
            ShowCoinMaterial(_heroInFo);
        }

        // The button state comes from the controller's JudgeCanPromote on the current hero and is
        // set after the costs are shown.
        _uiHeroRisingStar.SetButtonState(ClientControllerCenter.Instance().ClientControllerHero.GetRisingCanUpgradeController().JudgeCanPromote(_heroInFo));
    }

    private void ShowGeneralMaterial(C_HeroInFo _heroInFo,out C_ItemInfo itemInfo, int index, Image _image, Text _text,ToolTextColour _toolTextColour)
    {

        // Each entry's Key is an item id and its Value is the required count. index selects which
        // entry this slot shows.
        UI_struct.Map map = _heroInFo.RisingStarItemList[index];
        int itemId=map.Key;
        itemInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(itemId);
        int curHaveCount = ClientDateBase.Instance().BagData.CompareItemIDGetItemCount(itemInfo.Id);
        // Items with ItemType 3 take their icon from the hero icon folder; all other types use the
        // item icon folder.
        if (itemInfo.ItemType==3)
        {
            _image.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/HeroIcon/" + itemInfo.ItemIcon);

        }
        else
        {
            _image.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/ItemIcon/"+itemInfo.ItemIcon);

        }
        _text.text = _heroInFo.RisingStarItemList[index].Value.ToString();
		// The required count comes first and the amount in the bag second; for example, needing 10
		// while holding 4 passes (10, 4).
		_toolTextColour.changedTextColor ( _heroInFo.RisingStarItemList [index].Value ,curHaveCount);

    }

    private void ShowCoinMaterial(C_HeroInFo _heroInFo)
    {
            coininfo = SingletonGeneric<ResMan>.Instance.LoadCSV_coinInFo(_heroInFo.CoinCost[0].Key);
            // The icon path is built from the coin's Id rather than an icon field and is loaded
            // asynchronously into slot 3.
            SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/Icon/ItemIcon/Icon" + coininfo.Id, image__material3_icon);
            // Count on the loaded coin info is overwritten with the required amount, and OnClcik
            // passes this same object to ShowTips.
            coininfo.Count = _heroInFo.CoinCost[0].Value;
            text__material3_num.text = coininfo.Count.ToString();

		// The flag is true only when the currency held is below the cost. For example, holding 500
		// against 800 gives true, and holding exactly 800 gives false.
		toolTextColourMaterial3.changedTextColor ( ClientDateBase.Instance().CurrencyData.GetCurrencyTypeValue ( _heroInFo.CoinCost[0].Key )  < _heroInFo.CoinCost [0].Value );

    }
    #region 语言表
    Text text__hpGrouth;
    Text text__atkGrouth;
    Text text__defGrouth;
    Text text__matkGrouth;
    Text text__mdefGrouth;
    Text text__speedGrouth;
    Text text__upgrade;
    /// <summary>
    /// The base lookup runs first, and then the six growth labels and the upgrade button text are
    /// found by path.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__hpGrouth = transform.Find("PropertyGrowth/Property_HpGrowth/text__hpGrouth").GetComponent<Text>();
        text__atkGrouth = transform.Find("PropertyGrowth/Property_AtkGrowth/text__atkGrouth").GetComponent<Text>();
        text__defGrouth = transform.Find("PropertyGrowth/Property_DefGrowth/text__defGrouth").GetComponent<Text>();
        text__matkGrouth = transform.Find("PropertyGrowth/Property_MatkGrowth/text__matkGrouth").GetComponent<Text>();
        text__mdefGrouth = transform.Find("PropertyGrowth/Property_MdefGrowth/text__mdefGrouth").GetComponent<Text>();
        text__speedGrouth = transform.Find("PropertyGrowth/Property_SpeedGrowth/text__speedGrouth").GetComponent<Text>();
        text__upgrade = transform.Find("button__upgrade/text__upgrade").GetComponent<Text>();
    }



    /// <summary>
    /// After the base update, each label gets its text from a language key. These six growth keys
    /// match those in UI_Hero_RisingStar_Max.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(text__hpGrouth, "HeroUI1016", false);
        SetLanguageImage(text__speedGrouth,"HeroUI1017",false);
        SetLanguageImage(text__atkGrouth, "HeroUI1018", false);
        SetLanguageImage(text__defGrouth , "HeroUI1019", false);
        SetLanguageImage(text__matkGrouth, "HeroUI1020", false);
        SetLanguageImage(text__mdefGrouth ,"HeroUI1021",false);
        SetLanguageImage(text__upgrade, "HeroUI1029", false);

    }
    #endregion
}
