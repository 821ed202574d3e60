/*
 * Shows the detail panel for one bag item and routes its action buttons. OnOpenWindow passes a bag
 * category and a C_ItemInfo to UpdateShow. UpdateShow stores the item, writes the description of
 * that category's sub-panel, then fills the shared icon, name and count header. One OnClick
 * handler dispatches the use, recruit and compound buttons, and each button reads the stored
 * _itemInfo. The use and rune-compound buttons open child panels that are created once under this
 * window's parent and then reused; the recruit button sends an item-compound request whose reply
 * reaches MsgCallBack and opens the hero compound screen.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;

public class UI_Bag_ItemInfo : UI_Behaviour_Language
{
    /// <summary>
    /// These child panels stay null until their button is first pressed. ResMan.AddUI then creates
    /// them under dummyroot_Load, and they are kept for later presses.
    /// </summary>
    private UI_Bag_Batchuse uiBagBatchuse;
    private UI_Bag_RuneCompound uiBagRuneCompound;
    private UI_Bag_Compound uiBagCompound;

    /// <summary>
    /// Registered with the hero-piece recruit count text in OnInitWindow; HeroPieceShow switches
    /// its colour when the piece count is too low.
    /// </summary>
    private ToolTextColour _toolTextColour = new ToolTextColour();
    /// <summary>
    /// Wraps the recruit button so HeroPieceShow can turn it on or off through one object.
    /// </summary>
    private Tool_UIButtonController _heroPieceBtnController = new Tool_UIButtonController(); 

    /// <summary>
    /// The item shown last. Every button handler reads it, so UpdateShow must have stored it before
    /// any click.
    /// </summary>
    private C_ItemInfo _itemInfo;
    /// <summary>
    /// This window's parent, which becomes the parent of the lazily created pop-up panels, so they
    /// sit beside this window and not inside it.
    /// </summary>
    private Transform dummyroot_Load;

    private Image image__General_item_icon;
    private Text text__General_item_name;
    private Text text__General_item_num;
    private Text text__General__functiondes;
    private Button button__General_use;

    private Text text__EqpMaterial_functiondes;

    private Text text__heroPiece_functiondes;
    private Text text__heroPiece_recruitnum;
    private Text text_heroPiece_ownhero;

    private Button button__heroPiece_recruit;

    private Text text__Rune_functiondes;
    private Button button__Rune_compound;

    //Language
    private Text Text__Language_generalDetail;
    private Text Text__Language_generaluse;
    private Text Text__Language_materialDetail;
    private Text Text__Language_HeroDetail;
    private Text Text__Language_HeroCompound;
    private Text Text__Language_RuneDetail;
    private Text Text__Language_RuneCompound;

    private Text text__description;

    /// <summary>
    /// Caches components by fixed child paths under this window, one sub-panel per item category
    /// plus the shared Common header.
    /// </summary>
    protected override void OnInitWindow()
    {
        image__General_item_icon = transform.Find("Common/IconMask/image__item_icon").GetComponent<Image>();
        text__General__functiondes = transform.Find("ItemInfo_Directused/text__functiondes").GetComponent<Text>();
        text__General_item_name = transform.Find("Common/text__item_name").GetComponent<Text>();
        text__General_item_num = transform.Find("Common/text__item_num").GetComponent<Text>();
        button__General_use = transform.Find("ItemInfo_Directused/button__use").GetComponent<Button>();

        text__EqpMaterial_functiondes = transform.Find("ItemInfo_Disabledused/text__functiondes").GetComponent<Text>();

        text__heroPiece_functiondes = transform.Find("ItemInfo_HeroPieces/text__functiondes").GetComponent<Text>();
        text__heroPiece_recruitnum = transform.Find("ItemInfo_HeroPieces/text__recruitnum").GetComponent<Text>();
        text_heroPiece_ownhero = transform.Find("ItemInfo_HeroPieces/text_ownhero").GetComponent<Text>();

        button__heroPiece_recruit = transform.Find("ItemInfo_HeroPieces/button__recruit").GetComponent<Button>();

        text__Rune_functiondes = transform.Find("ItemInfo_Rune/text__functiondes").GetComponent<Text>();
        button__Rune_compound = transform.Find("ItemInfo_Rune/button__compound").GetComponent<Button>();

        // The three buttons share one OnClick, which tells them apart by comparing the clicked
        // GameObject.
        _heroPieceBtnController.Register(button__heroPiece_recruit);
        _toolTextColour.Register(text__heroPiece_recruitnum);
        dummyroot_Load = transform.parent;
        UGUI_EventListener.Get(button__General_use.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__heroPiece_recruit.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__Rune_compound.gameObject).onClick = OnClick;

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        CanUpdateLanguage();
        // objects[0] is unboxed as an int and converted to the category; objects[1] is the item,
        // and any other type becomes null through the as cast.
        UI_Enum.UIBagTypeEnum uiBagTypeEnum = (UI_Enum.UIBagTypeEnum)(int)objects[0];
        C_ItemInfo itemInfo = objects[1] as C_ItemInfo;
        UpdateShow(uiBagTypeEnum, itemInfo);
    }

    /// <summary>
    /// Hides the batch-use and rune-compound panels when they exist; a panel that was never opened
    /// is still null and is skipped.
    /// </summary>
    public void CloseAllPopPanel()
    {
        if (uiBagBatchuse != null)
        {
            uiBagBatchuse.CacheGameObject.SetActive(false);
        }
        if (uiBagRuneCompound != null)
        {
            uiBagRuneCompound.CacheGameObject.SetActive(false);
        }
    }

    private void UpdateShow(UI_Enum.UIBagTypeEnum uiBagTypeEnum,C_ItemInfo itemInfo)
    {
        // The item is stored before the null check, so opening with a null item clears _itemInfo
        // and leaves every text as it was.
        _itemInfo = itemInfo;

        if(itemInfo == null)
        {
            return;
        }

        // Only the matching sub-panel's description is written, and EqpGem and Rune both use the
        // rune panel. A category outside these five writes no description but still gets the
        // header below.
        switch (uiBagTypeEnum)
        {
            case UI_Enum.UIBagTypeEnum.General:
                GeneralShow(itemInfo);
                break;
            case UI_Enum.UIBagTypeEnum.EqpMaterial:
                EqpMatrialShow(itemInfo);
                break;
            case UI_Enum.UIBagTypeEnum.EqpGem:
                RunMaterialShow(itemInfo);
                break;
            case UI_Enum.UIBagTypeEnum.HeroPieces:
                HeroPieceShow(itemInfo);
                break;
            case UI_Enum.UIBagTypeEnum.Rune:
                RunMaterialShow(itemInfo);
                break;
        }

        image__General_item_icon.enabled = true;
        UI_Behaviour_Helper.GetItemInfo__Sprite(itemInfo, image__General_item_icon);
        text__General_item_name.text = itemInfo.Name;
        // Bag1001 is a template whose "%1" is replaced with the stack count; a stack of 7 shows
        // the template with 7 in that place.
        text__General_item_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1001", false).Replace("%1", itemInfo.Count.ToString());
    }

    private void GeneralShow(C_ItemInfo itemInfo)
    {
        // The description is the helper's function text, a blank line, then the item's own
        // ItemDes.
        text__General__functiondes.text = UI_Behaviour_Helper.GetItemFunctionDes(itemInfo) + "\n\n" + itemInfo.ItemDes;
    }

    private void EqpMatrialShow(C_ItemInfo itemInfo)
    {
        text__EqpMaterial_functiondes.text = UI_Behaviour_Helper.GetItemFunctionDes(itemInfo) + "\n\n" + itemInfo.ItemDes;
    }

    private void HeroPieceShow(C_ItemInfo itemInfo)
    {
        // Unlike the general and material panels, this calls the helper with false.
        text__heroPiece_functiondes.text = UI_Behaviour_Helper.GetItemFunctionDes(itemInfo, false) + "\n\n" + itemInfo.ItemDes;

        // Whether the hero identified by NextID is already owned decides which of the two labels
        // is visible and whether recruiting is possible.
        bool isHave =  ClientDateBase.Instance().HeroData.HaveHero(itemInfo.NextID );

        text_heroPiece_ownhero.gameObject.SetActive(isHave );
        text__heroPiece_recruitnum.gameObject.SetActive(!isHave);

        if (isHave == false)
        {
            // Example: with Count 40 and ComposeNum 50 this is false, so the button is disabled,
            // the count text changes colour, and Bag1011 shows 50 in place of %1.
            bool ismeetcondition = itemInfo.Count >= itemInfo.ComposeNum;
            _heroPieceBtnController.Set__IsEnable(ismeetcondition);
            _toolTextColour.changedTextColor(!ismeetcondition);
            text__heroPiece_recruitnum.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1011", false).Replace("%1", itemInfo.ComposeNum.ToString());
        }
        else
        {
            // An owned hero always leaves the recruit button disabled.
            _heroPieceBtnController.SetDisable();
        }

    }

    private void RunMaterialShow(C_ItemInfo itemInfo)
    {
        text__Rune_functiondes.text = UI_Behaviour_Helper.GetItemFunctionDes(itemInfo, false) + "\n\n" + itemInfo.ItemDes;
    }

    private void OnClick(GameObject go)
    {

        if (go == button__General_use.gameObject)
        {
            ButtonFuction__General_Use();
        }
        else if (go == button__heroPiece_recruit.gameObject)
        {
            ButtonFuction__HeroPiece_Recruit();
        }
        else if (go == button__Rune_compound.gameObject)
        {
            ButtonFuction__Rune_Compound();
        }
    }

    private void ButtonFuction__General_Use()
    {
        if (_itemInfo.UseType == 5)//元宝这种特殊的 直接使用
        {
            // p is 0 for the single id 21100003 and 1 for every other item of this use type; it is
            // passed straight to OpenHeroRecruit.
            int p = (_itemInfo.Id == 21100003) ? 0 : 1;
            UI_HeroRecruit.OpenHeroRecruit(p);    
        }
        else
        {
            // If the bag's cost check passes, the batch-use panel is created on first need and
            // opened with the item. If it fails, the quick-purchase window opens with the cost
            // item's key.
            if (ClientDateBase.Instance().BagData.JudgeMeetCostCondition(_itemInfo))
            {
                if (uiBagBatchuse == null)
                {
                    uiBagBatchuse = SingletonGeneric<ResMan>.Instance.AddUI<UI_Bag_Batchuse>("UI_Bag_Batchuse", dummyroot_Load, false);
                }
                uiBagBatchuse.OpenWindow(_itemInfo);
            }
            else
            {
                UIManager.Instance.OpenUi<UI_Quick_Purchase>(new object[] { _itemInfo._UseCostItem.Key } );
            }
        }
    }

    private void ButtonFuction__HeroPiece_Recruit()
    {
        // Acts only while the Button component itself is enabled.
        if (button__heroPiece_recruit.enabled == true)
        {
            // The reply handler is registered before sending so the SC_ITEM_COMPOUND answer
            // reaches MsgCallBack; each press requests one compound.
            SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ITEM_COMPOUND, this);
            Msg.CS_ItemCompound msg = new Msg.CS_ItemCompound();
            msg.itemId = _itemInfo.ItemSeverID;
            msg.num = 1;
            Session.Send(MsgCode.CS_ITEM_COMPOUND, msg);
            Session.ShowSmallLoading__WhenSendRequestToSever();
        }
    }

    private void ButtonFuction__Rune_Compound()
    {
        if (button__Rune_compound.enabled == true)
        {
            // A NextID of -1 is treated as having nothing to compound into, so a Bag1007 tip is
            // shown and no panel opens.
            if (_itemInfo.NextID == -1)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Bag1007", false));
            }
            else
            {
                // IsGerneralRuneCompound chooses between two different compound panels, and each
                // is created once and reused.
                if (UI_Bag.IsGerneralRuneCompound(_itemInfo))
                {//一般的红蓝白符文合成
                    if (uiBagCompound == null)
                    {
                        uiBagCompound = SingletonGeneric<ResMan>.Instance.AddUI<UI_Bag_Compound>("UI_Bag_Compound", dummyroot_Load, false);
                    }
                    uiBagCompound.OpenWindow(_itemInfo);
                }
                else
                {//符文系列的合成
                    if (uiBagRuneCompound == null)
                    {
                        uiBagRuneCompound = SingletonGeneric<ResMan>.Instance.AddUI<UI_Bag_RuneCompound>("UI_Bag_RuneCompound", dummyroot_Load, false);
                    }
                    uiBagRuneCompound.OpenWindow(_itemInfo);
                }
            }
        }
    }

    /// <summary>
    /// Reply to the recruit request: the hero id in the response is passed to the hero compound
    /// screen, which is opened with UI_bag as its origin.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        Msg.SC_ItemCompound msg = pack.ReadProtobuf<Msg.SC_ItemCompound>();
        UIManager.Instance.OpenUi<UI_Bag_HeroComPound>(HeroCompoundOrginEnum.UI_bag, msg.hero.heroId);
    }

    /// <summary>
    /// Looks up children of button__General_use, button__heroPiece_recruit and
    /// button__Rune_compound, so those fields must already be assigned when this runs.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text__Language_generalDetail = transform.Find("ItemInfo_Directused/text__detail").GetComponent<Text>();
        Text__Language_generaluse = button__General_use.transform.Find("text__use").GetComponent<Text>();
        Text__Language_materialDetail = transform.Find("ItemInfo_Disabledused/text__detail").GetComponent<Text>();
        Text__Language_HeroDetail = transform.Find("ItemInfo_HeroPieces/text__detail").GetComponent<Text>();
        Text__Language_HeroCompound = button__heroPiece_recruit.transform.Find("text__recruit").GetComponent<Text>();
        Text__Language_RuneDetail = transform.Find("ItemInfo_Rune/text__detail").GetComponent<Text>();
        Text__Language_RuneCompound = button__Rune_compound.transform.Find("text__compound").GetComponent<Text>();
        text__description = transform.Find("ItemInfo_None/text__description").GetComponent<Text>();
    }

    /// <summary>
    /// The four detail headers share BagUI1007. The text of text_heroPiece_ownhero is set here,
    /// while HeroPieceShow controls its visibility.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Text__Language_generalDetail, "BagUI1007");
        SetLanguageImage(Text__Language_materialDetail, "BagUI1007");
        SetLanguageImage(Text__Language_HeroDetail, "BagUI1007");
        SetLanguageImage(Text__Language_RuneDetail, "BagUI1007");
        SetLanguageImage(Text__Language_generaluse, "BagUI1008");
        SetLanguageImage(Text__Language_HeroCompound, "BagUI1010");
        SetLanguageImage(Text__Language_RuneCompound, "BagUI1011");
        SetLanguageImage(text__description, "Bag1008");
        SetLanguageImage(text_heroPiece_ownhero, "Bag1005");
    }

}
