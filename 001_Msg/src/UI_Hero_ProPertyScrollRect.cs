/*
 * Snaps a horizontal ScrollRect to one of three property pages (basic, growth, advanced) after a
 * drag, and switches the sibling labels and page-indicator images to match. Awake finds those
 * sibling components under the parent, and Start gets the ScrollRect and centres it on the growth
 * page. During a drag OnDrag keeps only the latest direction. OnEndDrag turns that direction and
 * the current normalized position into a page by calling a Show method, which sets type, and then
 * raises canScroll. Update eases the position toward the target for type each frame, and OnDisable
 * resets everything to the growth page.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
///     属性面板的滑动
/// </summary>
public class UI_Hero_ProPertyScrollRect : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// Scroll direction from the last OnDrag frame (a finger moving left scrolls toward the right
    /// page); OnEndDrag reads it to choose which neighbouring panel to snap to.
    /// </summary>
    private UI_Enum.ScrollDirectionEnum _enumCommon = UI_Enum.ScrollDirectionEnum.Left;
    /// <summary>
    /// Labels and indicator images that sit beside this object under the same parent; only the
    /// three Show methods change their enabled flags, so the visible state always matches the last
    /// page chosen.
    /// </summary>
    private Text text__basicProperty;
    private Text text__advancedProperty;
    private Text text__propertyGrouth;
    private Image image__flip_dark1;
    private Image image__flip_bright1;
    private Image image__flip_bright2;
    private Image image__flip_dark2;
    private Image image__flip_bright3;
    private Image image__flip_dark3;

    /// <summary>
    /// Fetched in Start, so Awake must not use it; OnDisable and Update rely on Start having run
    /// first.
    /// </summary>
    private ScrollRect m_ScrollRect;
    /// <summary>
    /// True while Update should ease toward destnation; OnEndDrag sets it, and OnBeginDrag clears
    /// it so a new drag is not fought by the easing.
    /// </summary>
    private bool canScroll = false;
    /// <summary>
    /// Target normalized position for the current type, recomputed every eased frame in Update.
    /// </summary>
    private float destnation;
    /// <summary>
    /// 0是基础属性，1 是成长属性，2 是进阶属性
    /// </summary>
    private int type;

    /// <summary>
    /// 0是基础属性，1 是成长属性，2 是进阶属性
    /// </summary>
    public int Type { get { return type; } }

    private void Awake()
    {
        // Each lookup is relative to the parent, so these objects must be siblings of this one; a
        // missing name makes GetComponent throw here.
        text__basicProperty = transform.parent.transform.Find("text__basicProperty").GetComponent<Text>();
        text__advancedProperty = transform.parent.transform.Find("text__advancedProperty").GetComponent<Text>();
        text__propertyGrouth = transform.parent.transform.Find("text__propertyGrouth").GetComponent<Text>();
        image__flip_dark1 = transform.parent.transform.Find("image__flip_dark1").GetComponent<Image>();
        // The bright images for page 1 and the dark images for pages 2 and 3 are children of their
        // partner image, so their paths go through the partner.
        image__flip_bright1 = transform.parent.transform.Find("image__flip_dark1/image__flip_bright1").GetComponent<Image>();
        image__flip_bright2 = transform.parent.transform.Find("image__flip_bright2").GetComponent<Image>();
        image__flip_dark2 = transform.parent.transform.Find("image__flip_bright2/image__flip_dark2").GetComponent<Image>();
        image__flip_bright3 = transform.parent.transform.Find("image__flip_bright3").GetComponent<Image>();
        image__flip_dark3 = transform.parent.transform.Find("image__flip_bright3/image__flip_dark3").GetComponent<Image>();
    }

    private void Start()
    {
        m_ScrollRect = GetComponent<ScrollRect>();
        // ShowGrouth runs before the position is set so that type is already 1; Update stays idle
        // because canScroll starts false.
        ShowGrouth();
        m_ScrollRect.horizontalNormalizedPosition = 0.5f;
    }

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {
        this.canScroll = false;
    }

    #endregion

    #region IDragHandler implementation

    public void OnDrag(PointerEventData eventData)
    {
        // The sign of the last frame's delta decides: moving the finger left (negative x) means
        // the user wants the page to the right.
        if (eventData.delta.x < 0)
        {
            _enumCommon = UI_Enum.ScrollDirectionEnum.Right;
        }
        else
        {
            _enumCommon = UI_Enum.ScrollDirectionEnum.Left;
        }
    }

    #endregion

    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
        // Easing is switched on after the page is picked, and Update reads the type set by the
        // Show call below.
        canScroll = true;
        switch (_enumCommon)
        {
            case UI_Enum.ScrollDirectionEnum.Right:
            {
                // Scrolling toward the right page from the middle page goes to advanced; from another page inside
                // the middle band it returns to growth.
                if (m_ScrollRect.horizontalNormalizedPosition > 0.3f && m_ScrollRect.horizontalNormalizedPosition < 0.6f)
                {
                    if (type == 1)
                    {
                        ShowAdvanced();
                    }
                    else
                    {
                        ShowGrouth();
                    }
                }
                else if (m_ScrollRect.horizontalNormalizedPosition > 0.6f)
                {
                    ShowAdvanced();
                }
                else
                {
                    ShowGrouth();
                }
                break;
            }
            case UI_Enum.ScrollDirectionEnum.Left:
            {
                // Mirror of the right case: scrolling toward the left page from the middle page goes to basic.
                if (m_ScrollRect.horizontalNormalizedPosition > 0.3f && m_ScrollRect.horizontalNormalizedPosition < 0.6f)
                {
                    if (type == 1)
                    {
                        ShowBasic();
                    }
                    else
                    {
                        ShowGrouth();
                    }
                }
                else if (m_ScrollRect.horizontalNormalizedPosition < 0.3f)
                {
                    ShowBasic();
                }
                else
                {
                    ShowGrouth();
                }
                break;
            }
        }
    }

    #endregion

    private void Update()
    {
        if (canScroll)
        {
            // Types 1 and 2 map to 0.5 and 1; an unknown type leaves the previous target in place.
            switch (type)
            {
                case 0:
                    destnation = -1.673545e-06f;
                    break;
                case 1:
                    destnation = 0.5f;
                    break;
                case 2:
                    destnation = 1f;
                    break;
                default:
                    break;
            }

            // With speed 8 at 60 frames per second, t is about 0.13, so each frame covers roughly
            // 13% of the remaining gap and the motion slows as it nears the target.
            m_ScrollRect.horizontalNormalizedPosition = Mathf.Lerp(m_ScrollRect.horizontalNormalizedPosition, destnation,
                Time.deltaTime * speed);
            // Easing stops here only on an exact match; otherwise it keeps running until the next
            // OnBeginDrag clears canScroll.
            if (m_ScrollRect.horizontalNormalizedPosition == destnation)
            {
                canScroll = false;
            }
        }
    }

    /// <summary>
    /// Multiplier on Time.deltaTime in Update's Lerp; higher values snap faster.
    /// </summary>
    private float speed = 8f;

    private void OnDisable()
    {
        // Resets the view so the panel reopens on the growth page.
        m_ScrollRect.horizontalNormalizedPosition = 0.5f;
        ShowGrouth();
    }

    #region ScrollRect的状态

    /// <summary>
    /// 设置滚动条为左边（基础属性界面）
    /// </summary>
    private void ShowBasic()
    {
        // Basic state: only the growth label shows, page 1 uses its bright image, and pages 2 and
        // 3 use their dark images.
        text__basicProperty.enabled = false;
        text__advancedProperty.enabled = false;
        text__propertyGrouth.enabled = true;
        image__flip_dark1.enabled = false;
        image__flip_bright1.enabled = true;
        image__flip_bright2.enabled = false;
        image__flip_dark2.enabled = true;
        image__flip_bright3.enabled = false;
        image__flip_dark3.enabled = true;
        type = 0;
    }

    /// <summary>
    /// 设置滚动条为中央（成长属性界面）
    /// </summary>
    private void ShowGrouth()
    {
        // Growth state: only the basic label shows, and page 2 is the one that shows bright.
        text__basicProperty.enabled = true;
        text__advancedProperty.enabled = false;
        text__propertyGrouth.enabled = false;
        image__flip_dark1.enabled = true;
        image__flip_bright1.enabled = false;
        image__flip_bright2.enabled = true;
        image__flip_dark2.enabled = false;
        image__flip_bright3.enabled = false;
        image__flip_dark3.enabled = true;
        type = 1;
    }

    /// <summary>
    /// 设置滚动条为右边（进阶属性界面）
    /// </summary>
    private void ShowAdvanced()
    {
        // Advanced state: only the advanced label shows, and page 3 is the one that shows bright.
        text__basicProperty.enabled = false;
        text__advancedProperty.enabled = true;
        text__propertyGrouth.enabled = false;
        image__flip_dark1.enabled = true;
        image__flip_bright1.enabled = false;
        image__flip_bright2.enabled = false;
        image__flip_dark2.enabled = true;
        image__flip_bright3.enabled = true;
        image__flip_dark3.enabled = false;
        type = 2;
    }

    #endregion
}
