/*
 * While its Toggle is enabled, shrinks the object to 85% over a quarter second and plays the
 * toggle click sound on press, then tweens it back to full size on release.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 特殊状态下缩小UI 
/// </summary>
public class UIClient__UI_ToggleScaleController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
     
    public void OnPointerUp(PointerEventData eventData)
    {
        if (GetComponent<Toggle>().enabled)
        {
            GetComponent<RectTransform>().DOScale(Vector3.one, 0.25f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<Toggle>().enabled)
        {
            GetComponent<RectTransform>().DOScale(new Vector3(0.85f, 0.85f, 0.85f), 0.25f);
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
        }
    }
}
