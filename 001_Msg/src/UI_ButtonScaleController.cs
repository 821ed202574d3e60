    /*
     * Animates a button on press and release through UGUI_EventListener. Pressing an enabled
     * button shrinks it to 95% over 0.25 seconds, and any release tweens it back to full size.
     */
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 按钮点在中中之后的按钮动画控制组件
    /// </summary>
    public class UI_ButtonScaleController : MonoBehaviour
    {
        Button button__this;

        /// <summary>
        /// UI节点
        /// </summary>
        RectTransform rectTransform__this;
        /// <summary>
        /// 原始大小
        /// </summary>
        Vector3 originalVector3 = new Vector3(1, 1, 1);
        /// <summary>
        /// 缩小之后的大小
        /// </summary>
        Vector3 TargetVector3 = new Vector3(0.95f, 0.95f, 0.95f);

        // 按下时,缩放时的时间
        float OnClickDuringTime = 0.25f;
        // 弹起时 缩放时的时间
        float OnupDuringTime = 0.25f;

        private void Start()
        {
            button__this = GetComponent<Button>();
            rectTransform__this = GetComponent<RectTransform>();
            // The handlers are attached in Start, so presses before the first frame get no
            // animation.
            UGUI_EventListener.Get(button__this.gameObject).onDown = OnDown;
            UGUI_EventListener.Get(button__this.gameObject).onUp = OnUp;
        }
        /// <summary>
        /// 点击之后缩小
        /// </summary>
        /// <param name="go"></param>
        void OnDown(GameObject go)
        {
            if (button__this.enabled)
            {
                rectTransform__this.DOScale(TargetVector3, OnClickDuringTime);
            }
        }
        /// <summary>
        /// 点击之后回弹
        /// </summary>
        /// <param name="go"></param>
        void OnUp(GameObject go)
        {
            // Release restores size even when the button is disabled, so a button disabled while
            // held still returns to full size.
            rectTransform__this.DOScale(originalVector3, OnupDuringTime);
        }
    }
