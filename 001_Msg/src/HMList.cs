/*
 * Renders an HMDataProvider as a list of child HMComponents, keeping one pooled item per data
 * entry and cloning a hidden template when more are needed. updateDisplay shows and fills one item
 * per entry, hides the surplus, then refreshes toggle state so only the item at mSelectIndex is
 * selected. Cloned items have their click and select callbacks pointed back at this list. Clicks
 * are forwarded through actionElementClick, and tab selections pass through OnSelectChange to
 * SetSelect and then actionSelectChange.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HMList : IHMComponentGroup
{
    public Action<GameObject, object> actionElementClick;
    //para 1: select index
    public Action<int, object> actionSelectChange;

    [SerializeField]
    private GameObject mItemTemplate;
    [SerializeField]
    private HMDataProvider mDataList = new HMDataProvider();

    private List<HMComponent> mItemList = new List<HMComponent>();
    
    private int mSelectIndex = 0;

    /// <summary>
    /// Collects existing children other than the template into mItemList, so their positions line
    /// up with data indexes. It returns at once when the list already has entries, so calling it
    /// again adds no duplicates.
    /// </summary>
    private void Init()
    {
        if (mItemList.Count > 0)
        {
            return;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform trans = transform.GetChild(i);
            GameObject go = trans.gameObject;
            if (trans != getTemplate().transform)
            {
                mItemList.Add(go.GetComponent<HMComponent>());
            }
        }

    }

    private void Awake()
    {
        // Hiding the template at wake keeps the prototype itself from showing up as an extra list
        // entry.
        getTemplate().SetActive(false);
    }

    public override void SetData(HMDataProvider data)
    {
        mDataList = data;
        updateDisplay();
    }
    public HMDataProvider GetData()
    {
        return mDataList;
    }

    public void Refresh()
    {
        updateDisplay();
    }

    void updateDisplay()
    {
        // A null provider counts as size zero, so every pooled item is hidden.
        int size = mDataList == null ? 0 : mDataList.Size;
        for (int i = 0; i < size; i++)
        {
            // For example, with size 5 and 3 pooled items, getItem reuses indexes 0 to 2 and
            // clones two more. With size 2, the second loop hides index 2.
            HMComponent item = getItem(i);
            item.gameObject.SetActive(true);
            item.SetData(mDataList.GetItemAt(i));
        }
        for (int i = size; i < mItemList.Count; i++)
        {
            mItemList[i].gameObject.SetActive(false);
        }
        updateToggleStatus();
    }

    private HMComponent createItem()
    {
        // The template is kept inactive, so the clone starts inactive and is switched on
        // explicitly below.
        GameObject go = GameObject.Instantiate(getTemplate()) as GameObject;
        go.transform.SetParent(transform, false);
        go.SetActive(true);
        HMComponent item = go.GetComponent<HMComponent>();
        // Only clones get these callbacks, which route their events back through this list.
        if (item is HMUIGroup)
        {
            ((HMUIGroup)item).OnClick = OnElementClick;
        }
        if (item is SelectableUIGroup)
        {
            ((SelectableUIGroup)item).actionOnSelect = OnSelectChange;
        }
        return item;
    }
    private GameObject getTemplate()
    {
        // Fetching the template always forces it inactive, in case something re-enabled it.
        if (mItemTemplate.activeSelf)
        {
            mItemTemplate.SetActive(false);
        }
        return mItemTemplate;
    }
    private HMComponent getItem(int index)
    {
        HMComponent item;
        // updateDisplay asks for indexes in ascending order, so an index equal to Count appends
        // exactly one item and keeps list positions equal to data indexes.
        if (mItemList.Count > index)
        {
            item = mItemList[index];
        }
        else
        {
            item = createItem();
            mItemList.Add(item);
        }
        return item;
    }
    private void OnElementClick(GameObject go, object data)
    {
        if (actionElementClick != null)
        {
            actionElementClick(go, data);
        }
    }
    //切换标签点击触发统一的接口
    void OnSelectChange(SelectableUIGroup sug)
    {
        // If the group is not in mItemList, IndexOf gives -1, so no toggle ends up selected.
        int index = mItemList.IndexOf(sug);
        SetSelect(index);
        if (actionSelectChange != null)
        {
            actionSelectChange(index, sug.GetTabData().param);
        }
    }
    public void SetSelect(int index)
    {
        mSelectIndex = index;
        updateToggleStatus();
    }
    public int GetSelect()
    {
        return mSelectIndex;
    }
    public object GetSelectParam()
    {
        // Each data entry must itself be an HMDataProvider. A TabData payload is unwrapped to its
        // param, and any other payload is returned as is.
        HMDataProvider dp = (HMDataProvider)mDataList.GetItemAt(mSelectIndex);
        object data = dp.SelfData;
        if (data is TabData)
        {
            return ((TabData)data).param;
        }
        return data;
    }
    void updateToggleStatus()
    {
        for (int i = 0; i < mItemList.Count; i++)
        {
            if (mItemList[i] is SelectableUIGroup)
            {
                SelectableUIGroup toggle = (SelectableUIGroup)mItemList[i];
                // Exactly one toggle, the one at mSelectIndex, is switched on. All other toggles
                // are switched off.
                if (mSelectIndex == i)
                {
                    toggle.SetSelect(true);
                }
                else {
                    toggle.SetSelect(false);
                }
            }
        }
        GameUtil.ForceClipping(gameObject);
    }
}
