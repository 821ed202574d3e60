using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scrolling list of widgets, one per data entry, stacked downward in the ScrollRect's content.
/// Each widget is made once from the named prefab and then reused; its UI_Common_DynamicScrollItem
/// places it and opens its screen with the entry. itemScale is the widgets' size.
/// </summary>
public class UI_Common_DynamicScroll : MonoBehaviour
{
    private List<UI_Common_DynamicScrollItem> mItemList = new List<UI_Common_DynamicScrollItem>();
    private List<object> mDataList;
    private string mPrefabName;
    private float mItemScale = 1f;

    private RectTransform Content
    {
        get
        {
            ScrollRect scrollRect = GetComponent<ScrollRect>();
            return scrollRect != null && scrollRect.content != null ? scrollRect.content : (RectTransform)transform;
        }
    }

    public void SetUpdateShow(List<object> dataList, string prefabName, float itemScale = 1f)
    {
        mPrefabName = prefabName;
        mItemScale = itemScale;
        Refresh(dataList);
    }

    /// <summary>
    /// Shows the given entries with the widgets already made; null shows the current ones again.
    /// </summary>
    public void Refresh(List<object> dataList)
    {
        if (dataList != null)
        {
            mDataList = dataList;
        }
        if (mDataList == null)
        {
            return;
        }
        RectTransform content = Content;
        float height = 0f;
        for (int i = 0; i < mDataList.Count; i++)
        {
            if (i >= mItemList.Count)
            {
                GameObject go = SingletonGeneric<ResMan>.Instance.AddUI(mPrefabName, content);
                mItemList.Add(go.GetOrAddComponent<UI_Common_DynamicScrollItem>());
            }
            UI_Common_DynamicScrollItem item = mItemList[i];
            item.gameObject.SetActive(true);
            item.transform.localScale = Vector3.one * mItemScale;
            item.SetData(i, mDataList[i], new Vector3(0f, -height, 0f));
            height += ((RectTransform)item.transform).rect.height * mItemScale;
        }
        for (int i = mDataList.Count; i < mItemList.Count; i++)
        {
            mItemList[i].gameObject.SetActive(false);
        }
        content.sizeDelta = new Vector2(content.sizeDelta.x, height);
    }

    /// <summary>
    /// The widget showing entry index, or null when there is none.
    /// </summary>
    public T GetItem<T>(int index) where T : Component
    {
        if (mDataList == null || index < 0 || index >= mDataList.Count || index >= mItemList.Count)
        {
            return null;
        }
        return mItemList[index].GetComponent<T>();
    }
}
