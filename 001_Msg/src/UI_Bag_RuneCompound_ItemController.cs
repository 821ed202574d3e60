/*
 * Shows one rune item as a toggle in the compound list. The icon and count come from the
 * C_ItemInfo passed on open. Switching the toggle on plays a click sound and dispatches
 * Event_UIBag__RuneCompoundSelect with that item.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Bag_RuneCompound_ItemController : UI_Behaviour
{
    private Image image__item_icon;
    private Text text__item_num;
    private Toggle m_toggle;
    private C_ItemInfo _itemInfo;

    protected override void OnInitWindow()
    {
        image__item_icon = transform.Find("IconMask/image__item_icon").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        m_toggle = GetComponent<Toggle>();
        m_toggle.onValueChanged.AddListener(OnToggleSelect);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // _itemInfo is assigned before the toggle is touched. If setting isOn changes the value
        // and raises onValueChanged, the dispatched event then carries this item. Any second
        // argument, whatever its value, marks the entry as selected by default.
        _itemInfo = (C_ItemInfo)objects[0];
        //默认选中
        bool Default = objects.Length > 1;
        if (Default)
        {
            m_toggle.isOn = true;
        }
        image__item_icon.enabled = true;
        UI_Behaviour_Helper.GetItemInfo__Sprite(_itemInfo, image__item_icon);

        text__item_num.text = _itemInfo.Count.ToString();
    }


    private void OnToggleSelect(bool arg0)
    {
        // Only a switch to on is reported; turning the toggle off sends nothing.
        if (arg0)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            UIEventManager.DispatchEvent(UIDefine.Event_UIBag__RuneCompoundSelect, _itemInfo);
        }
    }
}
