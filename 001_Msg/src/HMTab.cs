using System;
using UnityEngine;

/// <summary>
/// A row of tabs: the SelectableUIGroup children, in order. Picking one makes it the current tab
/// and reports its index and its TabData's param through actionSelectChange; setting currentIndex
/// only moves the selection.
/// </summary>
public class HMTab : MonoBehaviour
{
    public Action<int, object> actionSelectChange;

    private SelectableUIGroup[] mTabs;
    private int mCurrentIndex;

    private SelectableUIGroup[] Tabs
    {
        get
        {
            if (mTabs == null)
            {
                mTabs = GetComponentsInChildren<SelectableUIGroup>(true);
                for (int i = 0; i < mTabs.Length; i++)
                {
                    mTabs[i].Init();
                    mTabs[i].actionOnSelect = OnTabSelect;
                }
            }
            return mTabs;
        }
    }

    public int Size
    {
        get { return Tabs.Length; }
    }

    public int currentIndex
    {
        get { return mCurrentIndex; }
        set
        {
            mCurrentIndex = value;
            UpdateSelect();
        }
    }

    public void SetData(HMDataProvider data)
    {
        int count = Math.Min(Size, data.Size);
        for (int i = 0; i < count; i++)
        {
            Tabs[i].SetData(data.GetItemAt(i));
        }
        UpdateSelect();
    }

    private void OnTabSelect(SelectableUIGroup tab)
    {
        int index = Array.IndexOf(Tabs, tab);
        currentIndex = index;
        if (actionSelectChange != null)
        {
            TabData tabData = tab.GetTabData();
            actionSelectChange(index, tabData == null ? null : tabData.param);
        }
    }

    private void UpdateSelect()
    {
        for (int i = 0; i < Tabs.Length; i++)
        {
            Tabs[i].SetSelect(i == mCurrentIndex);
        }
    }
}
