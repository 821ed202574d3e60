/*
 * Turns a horizontal ScrollRect into page snapping. Each drag start moves a page index one step
 * within 0 to MaxTarget, and Update eases the normalized position toward index divided by
 * MaxTarget.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UI_Story_SweepScrollRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    private float speed = 6;

    private bool isRight;
    private ScrollRect m_scrollRect;

    private int index;
    /// <summary>
    /// 目标值
    /// </summary>
    private float targetPosition = 1.0f;

    private int maxTarget;

    private bool canDrag;

    public int MaxTarget
    {
        get
        {
            return maxTarget;
        }
        set
        {
            // Setting MaxTarget also moves the index to the last page, which matches the initial
            // target of 1.
            index = value;
            maxTarget = value;
        }
    }

    private void Awake()
    {
        m_scrollRect = GetComponent<ScrollRect>();
        
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isRight = (eventData.delta.x > 0);
        // The ScrollRect is disabled during the drag, so only the snap in Update moves the
        // content.
        m_scrollRect.enabled = false;

        if (!isRight && index < maxTarget)
        {
            index++;
            canDrag = true;
        }
        else if (isRight && index >= 1)
        {
            index--;
            canDrag = true;
        }
        // For example, MaxTarget 4 with index 1 gives a target of 0.25.
        targetPosition = index * (1.0f / maxTarget);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        m_scrollRect.enabled = true;
    }


    void Update()
    {
        if (canDrag)
        {
            // Lerp with deltaTime times 6 closes a share of the remaining gap each frame. Once the
            // position is within 0.0001 of the target, snapping stops.
            m_scrollRect.horizontalNormalizedPosition = Mathf.Lerp(m_scrollRect.horizontalNormalizedPosition, targetPosition, Time.deltaTime * speed);
            if (Mathf.Abs(m_scrollRect.horizontalNormalizedPosition - targetPosition) <= 0.0001f)
            {
                canDrag = false;
            }
        }
    }
}
