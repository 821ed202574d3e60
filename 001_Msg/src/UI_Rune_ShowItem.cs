/*
 * Draws one rune slot as a toggle whose state is decoded from an int item id. Locked slots show an
 * open-position button in place of the toggle. Unlocked slots can be selected, and a positive id
 * also shows that rune's icon. The owner must call InitPostionInfo first, so that the selection
 * event and the lock tip report the right slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UI_Rune_ShowItem : UI_Behaviour_Language
{

    private Image image__unlock;
    private Image image__rune_icon;
    private Toggle m__toggle;
    private Button m__button;

    private int postion;

    public void InitPostionInfo(int position)
    {
        postion = position;
    }

    protected override void OnInitWindow()
    {
        image__rune_icon = this.transform.Find("IconMask/image__rune_icon").GetComponent<Image>();
        image__unlock = this.transform.Find("IconMask/image__unlock").GetComponent<Image>();
        m__toggle = this.GetComponent<Toggle>();
        m__button = this.transform.Find("button__position_open").GetComponent<Button>();
        UGUI_EventListener.Get(m__button.gameObject).onClick = this.OnCLick;
        m__toggle.onValueChanged.AddListener(this.OnToggleValueChanged);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        int itemId = (int)objects[0];
        // The id encodes the slot state: below -1 means locked, -1 or 0 means unlocked but empty,
        // and above 0 is the item id worn there. Example: -2 shows only the button, -1 shows the
        // unlock image, and 5005 loads item 5005's icon.
        bool isUnlocked = itemId >= -1;
        bool hadDressed = itemId > 0;

        m__toggle.interactable = isUnlocked;
        m__button.gameObject.SetActive(!isUnlocked);
        // hadDressed implies isUnlocked, so these two lines show the unlock image for empty
        // unlocked slots and the rune icon for filled ones.
        image__unlock.enabled = hadDressed ? false : isUnlocked;
        image__rune_icon.enabled = hadDressed ? isUnlocked : false;

        if (hadDressed)
        {
            if (isUnlocked)
            {
                C_ItemInfo info = ResMan.Instance.LoadCSV_ItemInfo(itemId);
                UI_Behaviour_Helper.GetItemInfo__Sprite(info, image__rune_icon);
            }
        }

    }

    private void OnCLick(GameObject go)
    {
        if (go == m__button.gameObject)
        {
            FunctionOpenUtil.ShowRunePosOpenTips(postion);
            return; 
        }

    }

    private void OnToggleValueChanged(bool arg)
    {
        // Only switching on dispatches the event, so a toggle being turned off sends nothing.
        if (arg)
        {
            UIEventManager.DispatchEvent(UIDefine.Event_UIRUNE_OnPosSelect, postion);
        }
    }

    public void ForceOnSelecet()
    {
        // If the toggle was off, setting isOn raises onValueChanged, which dispatches the same
        // selection event as a tap.
        m__toggle.isOn = true;
    }

}
