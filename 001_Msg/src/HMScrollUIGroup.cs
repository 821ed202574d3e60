/*
 * Binds a scroll item's HMDataProvider onto a fixed array of UI behaviours, one data entry per
 * slot. OnInit wires clicks: raycast-target Images report the whole provider, while nested
 * HMUIGroups forward their own parameter. OnChange pushes each entry into the matching slot
 * through HMComponentUtil.SetUIValue. SetUIList swaps the slots and reruns Init so the new slots
 * are wired.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HMScrollUIGroup : HMScrollItem
{
    [HideInInspector]
    [SerializeField]
    private MonoBehaviour[] mUIList;

    public Action<GameObject, object> OnClick;

    protected override void OnInit()
    {
        // Using the size property means a null list gives zero iterations.
        var size = this.size;
        for (int i = 0; i < size; i++)
        {
            MonoBehaviour ui = mUIList[i];
            if (ui is Image)
            {
                if (((Image)ui).raycastTarget)
                {
                    // Images with raycastTarget off receive no click listener.
                    UGUI_EventListener.Get(ui.gameObject).onClick = OnUIClick;
                }
            }
            else if (ui is HMUIGroup)
            {
                HMUIGroup mUIGroup = (HMUIGroup)ui;
                mUIGroup.OnClick = OnGroupClick;
            }
        }
    }
    protected override void OnChange()
    {
        updateDisplay();
    }
    void updateDisplay()
    {
        HMDataProvider dataList = (HMDataProvider)GetData();
        int sz = dataList == null ? 0 : dataList.Size;
        for (int i = 0; i < sz; i++)
        {
            object data = dataList.GetItemAt(i);
            // Entries beyond the slot count are logged and not rendered. Slots beyond the entry
            // count keep whatever they showed before.
            if (i < mUIList.Length)
            {
                MonoBehaviour ui = mUIList[i];
                HMComponentUtil.SetUIValue(ui, data);
            }
            else
            {
                Logger.LogWarn("data has no component to render:"+data);
            }
        }
    }
    public int size
    {
        get
        {
            return mUIList == null ? 0 : mUIList.Length;
        }
    }
    private void OnUIClick(GameObject go)
    {
        if (OnClick != null)
        {
            HMDataProvider data = (HMDataProvider)GetData();
            OnClick(go, data);
        }
    }
    private void OnGroupClick(GameObject go, object _param)
    {
        if (OnClick != null)
        {
            OnClick(go, _param);
        }
    }
    public void SetUIList(MonoBehaviour[] _list)
    {
        mUIList = _list;
        // Init reruns so that the clicks of the new slots are wired.
        Init();
    }
    public MonoBehaviour[] GetUIList()
    {
        return mUIList;
    }
}
