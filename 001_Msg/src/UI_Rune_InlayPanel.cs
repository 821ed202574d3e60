/*
 * Lists the bag's gems or runes in a dynamic scroll view of Widget_UI_Rune_Item rows. The bool
 * passed on open chooses which kind is listed. A placeholder object is shown when the list is
 * empty. Closing dispatches the event that goes back to the full rune info view. GetToggleById
 * walks the scroll's rows and asks each UI_Rune_InlayItem for the button that matches a rune Id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Rune_InlayPanel : UI_Behaviour_Language
{
    private UI_Common_DynamicScroll dynamicScroll;
    private GameObject gameObject__RuneNone;
    private Button button__close;
    private Text text__title;

    public Button GetToggleById(int runeID)
    {
        // The loop bound is the rune material list's count. GetItem can return null for an index,
        // and those indexes are skipped.
        int count = ClientDateBase.Instance().BagData.RunMateriallInfoList.Count;
        for (int i = 0; i < count; i++)
        {
            UI_Rune_InlayItem item = dynamicScroll.GetItem<UI_Rune_InlayItem>(i);
            if (item != null)
            {
                Button RuneData = item.GetButtonById(runeID);
                if (RuneData != null)
                {
                    return RuneData;
                }
            }
        }
        // Reached only when no row matched, so an error is logged and null is returned.
        Debug.LogError(runeID + "符文ID号  找不到");
        return null;
    }

    protected override void OnInitWindow()
    {
        dynamicScroll = this.transform.Find("ScrollRect_RuneList").GetComponent<UI_Common_DynamicScroll>();
        gameObject__RuneNone = this.transform.Find("RuneNone").gameObject;
        text__title = this.transform.Find("Title/text__title").GetComponent<Text>();
        button__close = this.transform.Find("button__close").GetComponent<Button>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = this.OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIEventManager.DispatchEvent(UIDefine.Event_UIRUNE_OpenAllInfo, null);
            return; 
        }

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // The first argument must be a boxed bool: true lists gems, false lists runes.
        bool isGem = (bool)objects[0];
        UpdateShow(isGem, false);
    }

    private void UpdateShow(bool isGem, bool refresh)
    {
        // Example: isGem true reads the EqpGem items and titles the panel with the HeroUI1060
        // text. False reads the Rune items and uses HeroUI1059.
        UI_Enum.UIBagTypeEnum type = isGem ? UI_Enum.UIBagTypeEnum.EqpGem : UI_Enum.UIBagTypeEnum.Rune;
        List<C_ItemInfo> list = ClientDateBase.Instance().BagData.GetItemListByType(type);
        List<object> itemList = ConvertHelper.ConverDataToObjList(list);

        string titleStr = isGem ? "HeroUI1060" : "HeroUI1059";
        text__title.text = ResMan.Instance.LoadCSV_Language(titleStr);

        // When refresh is true the list goes to Refresh; otherwise it goes to SetUpdateShow
        // together with the row prefab name. OnOpenWindow always passes false.
        if (refresh)
        {
            dynamicScroll.Refresh(itemList);
        }
        else
        {
            dynamicScroll.SetUpdateShow(itemList, "Widget_UI_Rune_Item", 1f);
        }
        // The placeholder is shown exactly when the bag list is empty.
        gameObject__RuneNone.SetActive(list.Count <= 0);

    }


    private Text _textLanguageTopTitle;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        // This is the same Text as text__title, fetched again for the language pass.
        _textLanguageTopTitle = this.transform.Find("Title/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(_textLanguageTopTitle, "HeroUI1050");
    }

}
