/*
 * Shows one rune or gem from the bag as a clickable row. OnInitWindow caches the child widgets and
 * wires the Button on the row's own object. OnOpenWindow fills the icon, name, count and
 * description from the C_ItemInfo passed as the first argument. A click dispatches the rune-inlay
 * event with that item's Id, and GetButtonById lets the owning panel find the row for a given Id.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Rune_InlayItem : UI_Behaviour
{
    private Image image__rune_icon;
    private Text text__rune_name;
    private Text text__rune_property;
    private Text text__rune_num;
    private Button m__button;

    private C_ItemInfo _itemInfo;

    protected override void OnInitWindow()
    {
        image__rune_icon = this.transform.Find("IconMask/image__rune_icon").GetComponent<Image>();
        text__rune_name = this.transform.Find("text__rune_name").GetComponent<Text>();
        text__rune_property = this.transform.Find("text__rune_property").GetComponent<Text>();
        text__rune_num = this.transform.Find("text__rune_num").GetComponent<Text>();
        m__button = this.transform.GetComponent<Button>();

        // The Button sits on this same object, so taps on the row itself arrive in OnClick.
        UGUI_EventListener.Get(m__button.gameObject).onClick = this.OnClick;

        this.GetOrAddComponent<UI_Common_DisableBtnWhenScroll>();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        _itemInfo = objects[0] as C_ItemInfo;
        // A missing or wrongly typed argument leaves the old display as it was, but _itemInfo has
        // already been set to null.
        if (_itemInfo == null)
            return;

        image__rune_icon.overrideSprite = ResMan.Instance.LoadSprite("Icon/RuneIcon/" + _itemInfo.ItemIcon);
        text__rune_name.text = _itemInfo.Name;
        text__rune_num.text = _itemInfo.Count.ToString();
        text__rune_property.text = UI_Behaviour_Helper.GetItemFunctionDes(_itemInfo, false);
    }

    private void OnClick(GameObject go)
    {
        if (go == m__button.gameObject)
        {
            // Clicks are dropped while the Button component is disabled.
            if (m__button.enabled == false)
                return;
            UIEventManager.DispatchEvent(UIDefine.Event_UIRUNE_RuneInlay, _itemInfo.Id);
            return; 
        }

    }

    public Button GetButtonById(int id)
    {
        // Returns null both before any item has been shown and when the shown item has a different
        // Id.
        if (_itemInfo != null && _itemInfo.Id == id)
        {
            return m__button;
        }
        else
            return null;
    }

}
