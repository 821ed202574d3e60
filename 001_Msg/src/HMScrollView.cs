using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A scrolling list of HMScrollItem cells, one per data entry, copied from mItemTemplate (a child
/// of the scrolled content) and laid out one template size apart along mLayout. Cells are kept and
/// reused when the data changes. Row clicks of HMScrollUIGroup cells go to actionElementClick.
/// Moving to an entry, or letting go of a drag while actionMoveStart is set, settles on a whole
/// entry and reports its index through actionMoveStart.
/// </summary>
public class HMScrollView : MonoBehaviour, IEndDragHandler
{
    public Action<GameObject, object> actionElementClick;
    public Action<int> actionMoveStart;

    [SerializeField]
    private GameObject mItemTemplate;
    [SerializeField]
    private UI_Enum.LayOutEnum mLayout = UI_Enum.LayOutEnum.Vectircal;

    private List<object> mDataList = new List<object>();
    private List<HMScrollItem> mItemList = new List<HMScrollItem>();

    private RectTransform Content
    {
        get { return (RectTransform)mItemTemplate.transform.parent; }
    }

    private Vector2 Step
    {
        get
        {
            Rect rect = ((RectTransform)mItemTemplate.transform).rect;
            return mLayout == UI_Enum.LayOutEnum.Horizontal ? new Vector2(rect.width, 0f) : new Vector2(0f, -rect.height);
        }
    }

    public void SetDataList<T>(List<T> dataList)
    {
        mDataList.Clear();
        for (int i = 0; i < dataList.Count; i++)
        {
            mDataList.Add(dataList[i]);
        }
        RefreshData();
    }

    public void RefreshData()
    {
        mItemTemplate.SetActive(false);
        Vector2 step = Step;
        for (int i = 0; i < mDataList.Count; i++)
        {
            HMScrollItem item = GetOrCreateItem(i);
            item.gameObject.SetActive(true);
            ((RectTransform)item.transform).anchoredPosition = step * i;
            item.SetData(mDataList[i]);
        }
        for (int i = mDataList.Count; i < mItemList.Count; i++)
        {
            if (mItemList[i].gameObject.activeSelf)
            {
                mItemList[i].OnRecycle();
                mItemList[i].gameObject.SetActive(false);
            }
        }
        Vector2 size = Content.sizeDelta;
        if (mLayout == UI_Enum.LayOutEnum.Horizontal)
            size.x = step.x * mDataList.Count;
        else
            size.y = -step.y * mDataList.Count;
        Content.sizeDelta = size;
    }

    public void ClearData()
    {
        mDataList.Clear();
        RefreshData();
    }

    public void ResetPosition()
    {
        Content.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// The cell showing entry index, or null when there is none or it is of another kind.
    /// </summary>
    public T GetScrollItem<T>(int index) where T : HMScrollItem
    {
        if (index < 0 || index >= mDataList.Count || index >= mItemList.Count)
            return null;
        return mItemList[index] as T;
    }

    public void SkipToIndex(int index)
    {
        Content.anchoredPosition = -Step * index;
        if (actionMoveStart != null)
            actionMoveStart(index);
    }

    public void MoveToIndex(int index)
    {
        Content.DOAnchorPos(-Step * index, 0.3f);
        if (actionMoveStart != null)
            actionMoveStart(index);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (actionMoveStart == null || mDataList.Count == 0)
            return;
        Vector2 step = Step;
        float length = mLayout == UI_Enum.LayOutEnum.Horizontal ? step.x : step.y;
        float offset = mLayout == UI_Enum.LayOutEnum.Horizontal ? Content.anchoredPosition.x : Content.anchoredPosition.y;
        int index = length == 0f ? 0 : Mathf.Clamp(Mathf.RoundToInt(-offset / length), 0, mDataList.Count - 1);
        MoveToIndex(index);
    }

    private HMScrollItem GetOrCreateItem(int index)
    {
        if (index < mItemList.Count)
            return mItemList[index];
        GameObject go = (GameObject)Instantiate(mItemTemplate);
        go.transform.SetParent(Content, false);
        HMScrollItem item = go.GetComponent<HMScrollItem>();
        HMScrollUIGroup group = item as HMScrollUIGroup;
        if (group != null)
            group.OnClick = OnElementClick;
        mItemList.Add(item);
        return item;
    }

    private void OnElementClick(GameObject go, object data)
    {
        if (actionElementClick != null)
            actionElementClick(go, data);
    }
}
