/*
 * Spins a recycled vertical list of 40 cells for the gem draw. Start sizes the content, builds the
 * first visible items and records a start offset. BeginLuckyGemDraw turns on the spin, which
 * Update drives each frame. It moves the content up by a speed that depends on the top cell index
 * and recycles items as that index changes. After index 23 it slows without recycling until the
 * content reaches y 2640. It then reports back to the owning UI_GemThomas and masks itself.
 */
using Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_GemThomas_Scroll : MonoBehaviour
{
    /// <summary>
    /// Update speeds up through index FIRSTNODE, stays fast through SECONDNODE and slows until
    /// ENDINDEX, where recycling stops.
    /// </summary>
    public const int ENDINDEX = 23;
    const int FIRSTNODE = 2;
    const int SECONDNODE = 17;


    [SerializeField]
    int ID;

    Arrangement _movement = Arrangement.Vertical;
    int cellWidth = 110;
    int cellHeight = 110;
    int cellPadiding;
    /// <summary>
    /// At most six items exist at once, covering indexes _index to _index + 5.
    /// </summary>
    int viewCount = 6;
    public RectTransform _content;
    int _dataCount;


    //运行时参数
    private List<UI_GemThomas_ScrollItem> _itemList;
    private Queue<UI_GemThomas_ScrollItem> _unUsedQueue;
    /// <summary>
    /// Top visible cell index from GetPosIndex. Reset to -1 when a draw ends, so the next
    /// OnValueChange always rebuilds.
    /// </summary>
    int _index = -1;
    UI_GemThomas _uiGemThomas;
    Vector2 _originPostion = Vector2.zero;


    GameObject _gameObjectImageMask;

    int DataCount
    {
        get
        {
            return _dataCount;
        }

        set
        {
            _dataCount = value;
            UpdateTotalWidth();
        }
    }
    public UI_GemThomas UiGemThomas
    {
        get
        {
            return _uiGemThomas;
        }
        set
        {
            _uiGemThomas = value;
        }
    }

    void Start()
    {
        _itemList = new List<UI_GemThomas_ScrollItem>();
        _unUsedQueue = new Queue<UI_GemThomas_ScrollItem>();
        // Setting DataCount also resizes the content: 40 cells × 110 with no padding gives a
        // height of 4400.
        DataCount = 40;
        OnValueChange();
        // The first items are built before this shift, and the shifted position is what each new
        // draw starts from.
        _content.anchoredPosition += new Vector2(0, 110);
        _originPostion = _content.anchoredPosition;
        _gameObjectImageMask = transform.Find("image__mask").gameObject;

    }
    float _endSpeed = 3f;
    private void Update()
    {
        if (_canLuckyDraw && _index < ENDINDEX)
        {
            // Example speeds per frame: 6 up to index 2; index 10 gives 10 × 2.5 = 25; index 18
            // gives 16 × 1.0 = 16; index 22 gives 12 × 0.6 = 7.2.
            if (_index <= FIRSTNODE)
            {
                _content.anchoredPosition += new Vector2(0, 6f);
            }
            else if (_index > FIRSTNODE && _index <= SECONDNODE)
            {
                _content.anchoredPosition += new Vector2(0, _index * 2.5f);
            }
            else if (_index > SECONDNODE && _index <= ENDINDEX)
            {
                // The base speed 17 - (_index - 17) is clamped to at least 3, and the last value
                // is kept in _endSpeed for the ending phase.
                float speed = SECONDNODE - (_index - SECONDNODE) < 3 ? 3 : SECONDNODE - (_index - SECONDNODE);
                _content.anchoredPosition += new Vector2(0, speed * (1.1f - 0.1f * (_index - SECONDNODE)));
                _endSpeed = speed * (1.1f - 0.1f * (_index - SECONDNODE));
            }

            // Only this phase recycles. Once _index reaches 23 the items for 23 to 28 stay in
            // place while the content keeps moving.
            OnValueChange();

        }
        else if (_index >= ENDINDEX)
        {
            // Loses 0.4 each frame down to a floor of 1, so the list eases to a stop.
            _endSpeed -= 0.4f;
            if (_endSpeed <= 1f)
            {
                _endSpeed = 1f;
            }
            _content.anchoredPosition += new Vector2(0, _endSpeed);

            // 2640 is 24 × 110. Items sit at y -(i - 1) × 110, so item 25, which shows the drop,
            // then stands where item 1 stood at content y 0.
            if (_content.anchoredPosition.y >= 2640)
            {
                EndLuckyGemDraw();
            }
        }
    }

    bool _canLuckyDraw;
    public void BeginLuckyGemDraw()
    {
        _content.anchoredPosition = _originPostion;
        _canLuckyDraw = true;
    }

    private void EndLuckyGemDraw()
    {
        // Resetting _index to -1 stops the ending branch in Update, and it makes the next draw
        // rebuild all visible items.
        _index = -1;
        _canLuckyDraw = false;
        _uiGemThomas.EndLuckyGemDraw();
        SetMaskEnable(true);
    }
    public void SetMaskEnable(bool arg)
    {
        //兼容铜人未解锁代码
        if (_gameObjectImageMask == null)
        {
            _gameObjectImageMask = transform.Find("image__mask").gameObject;
        }

        _gameObjectImageMask.SetActive(arg);
    }
    void OnValueChange()
    {
        int index = GetPosIndex();
        // Runs only when the top index changes, and never for a negative index.
        if (_index != index && index > -1)
        {
            _index = index;

            //回收
            for (int i = _itemList.Count; i > 0; i--)
            {
                UI_GemThomas_ScrollItem item = _itemList[i - 1];
                if (item.Index < index || item.Index >= index + viewCount)
                {
                    _itemList.Remove(item);
                    _unUsedQueue.Enqueue(item);
                }
            }

            //添加
            for (int i = _index; i < _index + viewCount; i++)
            {
                // Skips indexes before the first cell or past the last, so no item is created
                // beyond the 40 cells.
                if (i < 0)
                {
                    continue;
                }
                if (i > _dataCount - 1)
                {
                    continue;
                }

                bool has = false;
                for (int j = 0; j < _itemList.Count; j++)
                {
                    if (_itemList[j].Index == i)
                    {
                        has = true;
                    }
                }
                if (has)
                {
                    continue;
                }

                CreateItem(i);
            }
        }
    }
    private void CreateItem(int index)
    {
        UI_GemThomas_ScrollItem item;
        // Reuses a recycled item when one is queued and loads a new widget only when the queue is
        // empty.
        if (_unUsedQueue.Count > 0)
        {
            item = _unUsedQueue.Dequeue();
        }
        else
        {
            GameObject go = SingletonGeneric<ResMan>.Instance.AddUI("widget_UI_Thomas_Item", _content, false);
            item = go.GetComponent<UI_GemThomas_ScrollItem>();
        }

        // Positions are shifted by one cell, so item i sits at y -(i - 1) × 110.
        item.SetIndex(index, GetPosition(index - 1));
        item.OpenWindow(ID, _uiGemThomas.DropGemInfo);

        _itemList.Add(item);
    }

    private int GetPosIndex()
    {
        switch (_movement)
        {
            case Arrangement.Horizontal:
                Vector2 vec2 = _content.anchoredPosition;
                return Mathf.FloorToInt(vec2.x / -(cellWidth + cellPadiding));
            case Arrangement.Vertical:
                // Example: content y 330 with 110-pixel cells gives index 3.
                return Mathf.FloorToInt(_content.anchoredPosition.y / ((cellHeight + cellPadiding)));
        }
        return 0;
    }
    //获得current物体的坐标
    private Vector3 GetPosition(int i)
    {
        switch (_movement)
        {
            case Arrangement.Horizontal:
                return new Vector3(i * (cellWidth + cellPadiding), 0f, 0f);
            case Arrangement.Vertical:
                return new Vector3(0f, i * (-(cellHeight + cellPadiding)), 0f);
        }
        return Vector3.zero;
    }
    private void UpdateTotalWidth()
    {
        switch (_movement)
        {
            case Arrangement.Horizontal:
                _content.sizeDelta = new Vector2(
                    cellWidth * _dataCount + cellPadiding * (_dataCount - 1),
                    _content.sizeDelta.y); break;
            case Arrangement.Vertical:
                _content.sizeDelta = new Vector2(_content.sizeDelta.x,
                    cellHeight * _dataCount + cellPadiding * (_dataCount - 1)); break;
        }
    }
}
