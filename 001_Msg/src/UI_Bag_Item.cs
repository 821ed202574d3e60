/*
 * Shows one bag slot: an item's icon, count and frame, with a toggle that reports the item as
 * selected. OnOpenWindow loads the icon asynchronously and fills the rest of the slot in the load
 * callback. It does so only if the loaded icon path still matches the slot's current one. Closing
 * clears that path and greys the slot out. GetToggleFrom__ItemID lets a caller find the toggle of
 * the slot that holds a given item ID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Client;

public class UI_Bag_Item : UI_Behaviour {
    private Image image__item_icon;
    private Image image_ItemFrame;
    private Image image_Gemproperty;
    private Text text__item_num;
    private Toggle toggle_item;
    C_ItemInfo _itemInfo;

    /// <summary>
    /// Path of the icon this slot should show now. Each load callback's name is compared with it,
    /// and it is emptied on close so callbacks from earlier loads find no match.
    /// </summary>
    string currentNeedLoadedIconPath;
    #region Overrides
    protected override void OnInitWindow() {
        isAutoEnable = false;
        image__item_icon = transform.Find("ItemMask/image__item_icon").GetComponent<Image>();
        image_ItemFrame = transform.Find("ItemFrame").GetComponent<Image>();
        text__item_num = transform.Find("text__item_num").GetComponent<Text>();
        toggle_item = GetComponent<Toggle>();
        toggle_item.onValueChanged.AddListener(OnToggle);
    }

    protected override void OnOpenWindow(params object[] objects) {
        _itemInfo = objects[0] as C_ItemInfo;
        // A null argument, or one that is not a C_ItemInfo, leaves the slot as it was.
        if (_itemInfo == null) {
            return;
        }

        CacheGameObject.SetActive(true);
        canPlaySound = true;
        // Set before the load starts, so the callback can tell whether its icon is still the one
        // wanted.
        currentNeedLoadedIconPath = GamePathUtil.GetItemInfoIconPath(_itemInfo);
        UI_Behaviour_Helper.GetItemInfo__Sprite(_itemInfo, image__item_icon, (iconName) => {
                                                                                 // The slot may have been given another item while
                                                                                 // loading. An older load has already put its sprite
                                                                                 // in the image, so the current icon is loaded again,
                                                                                 // or the image hidden when the slot is empty.
                                                                                 if (iconName != currentNeedLoadedIconPath) {
                                                                                     if (string.IsNullOrEmpty(currentNeedLoadedIconPath))
                                                                                         image__item_icon.enabled = false;
                                                                                     else
                                                                                         ResMan.Instance.LoadSpreiteAsync(currentNeedLoadedIconPath, image__item_icon);
                                                                                     return;
                                                                                 }
                                                                                 else {
                                                                                     // Count, full frame alpha and a clickable toggle are
                                                                                     // set only here, after the matching icon has loaded;
                                                                                     // until then the slot keeps the greyed look Reset
                                                                                     // gives it.
                                                                                     text__item_num.text = _itemInfo.Count.ToString();
                                                                                     image_ItemFrame.color = new Color(1, 1, 1, 1);
                                                                                     toggle_item.interactable = true;

                                                                                     // The Gemproperty child is looked up once and
                                                                                     // cached; slots without one skip the gem mark.
                                                                                     if (image_Gemproperty == null) {
                                                                                         var t = image__item_icon.transform.Find("Gemproperty");
                                                                                         if (t != null) {
                                                                                             image_Gemproperty = t.GetComponent<Image>();
                                                                                         }
                                                                                     }
                                                                                     if (image_Gemproperty != null) {
                                                                                         // The gem mark shows only for items of the gem type.
                                                                                         image_Gemproperty.enabled = (_itemInfo.ItemType == Client_Define.ItemInfoType__Gem);
                                                                                     }
                                                                                 }
                                                                             });
    }

    protected override void OnCloseWindow(bool canDeactive = true) {
        InitWindow();
        base.OnCloseWindow(canDeactive);
        // Reset(true) empties the path, so a load still running will hide the icon in its callback
        // instead of filling the slot.
        Reset(true);
    }

    void Reset(bool cleanData) {
        if (cleanData) {
            currentNeedLoadedIconPath = String.Empty;
        }

        image__item_icon.enabled = false;
        // A 0.4 alpha frame marks an empty slot; the load callback in OnOpenWindow sets it back to
        // 1.
        image_ItemFrame.color = new Color(1, 1, 1, 0.4f);
        text__item_num.text = string.Empty;
        toggle_item.interactable = false;
        if (image_Gemproperty != null) {
            image_Gemproperty.enabled = false;
        }
    }
    #endregion

    void OnToggle(bool isToggle) {
        if (isToggle) {
            // The click sound depends on canPlaySound, which OnOpenWindow sets to true; the
            // selection event below is dispatched either way.
            if (canPlaySound) {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }
            // Event_UIBag_UpdateCurrentSelectItem carries the selected item; it fires only when the toggle turns on.
            UIEventManager.DispatchEvent(UIDefine.Event_UIBag_UpdateCurrentSelectItem, _itemInfo);
        }
    }
    /// <summary>
    /// Returns this slot's toggle when it holds the item with that Id and null otherwise, including
    /// when the slot is empty, so a caller can check each slot in turn.
    /// </summary>
    public Toggle GetToggleFrom__ItemID(int itemid) {
        if (_itemInfo == null) {
            return null;
        }
        if (_itemInfo.Id == itemid) {
            return toggle_item;
        }
        else
            return null;
    }

}
