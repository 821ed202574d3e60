using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A group that can be picked, as a tab or a menu entry: a click on it reports it through
/// actionOnSelect, and SetSelect shows mSelectState while it is the picked one. Its data is a
/// TabData, or a provider whose SelfData is one; the tab's label goes to its first text.
/// </summary>
public class SelectableUIGroup : HMUIGroup
{
    public Action<SelectableUIGroup> actionOnSelect;

    [SerializeField]
    private GameObject mSelectState;

    private TabData mTabData;

    protected override void OnInit()
    {
        base.OnInit();
        UGUI_EventListener.Get(gameObject).onClick = OnSelectClick;
    }

    protected override void OnChange()
    {
        HMDataProvider provider = GetData() as HMDataProvider;
        mTabData = provider != null ? provider.SelfData as TabData : GetData() as TabData;
        if (mTabData != null && !string.IsNullOrEmpty(mTabData.label))
        {
            Text[] texts = GetComponentsInChildren<Text>(true);
            if (texts.Length > 0)
            {
                texts[0].text = mTabData.label;
            }
        }
        if (provider != null)
        {
            base.OnChange();
        }
    }

    public TabData GetTabData()
    {
        return mTabData;
    }

    public void SetSelect(bool select)
    {
        if (mSelectState != null)
        {
            mSelectState.SetActive(select);
        }
    }

    private void OnSelectClick(GameObject go)
    {
        if (actionOnSelect != null)
        {
            actionOnSelect(this);
        }
    }
}
