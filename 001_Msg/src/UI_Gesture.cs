/*
 * Turns a drag into one swipe direction and reports it to an IUIGesture when the drag ends. Each
 * OnDrag overwrites the direction from that event's delta alone, so the last movement before
 * release decides the result. Nothing is reported when no handler has been set through SetAction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Gesture : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private UI_Enum.ScrollDirectionEnum _enumCommon;

    private IUIGesture iUiGesture;

    public void SetAction(IUIGesture _iUiGesture)
    {
        iUiGesture = _iUiGesture;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The larger axis of this frame's delta wins, and ties go to the vertical axis.
        _enumCommon = UI_Enum.ScrollDirectionEnum.None;
        var right = eventData.delta.x > 0;
        var up =  eventData.delta.y > 0;
        if (Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y))
        {
            _enumCommon = right ? UI_Enum.ScrollDirectionEnum.Right : UI_Enum.ScrollDirectionEnum.Left;
        }
        else
        {
            // A delta of exactly zero vertically counts as Down, because only a positive y counts
            // as up.
            _enumCommon = up ? UI_Enum.ScrollDirectionEnum.Up : UI_Enum.ScrollDirectionEnum.Down;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (iUiGesture == null)
        {
            return;
        }

        // None matches no case, so no callback runs for it.
        switch (_enumCommon)
        {
            case UI_Enum.ScrollDirectionEnum.Right:
                iUiGesture.OnRight();
                break;
            case UI_Enum.ScrollDirectionEnum.Left:
                iUiGesture.OnLeft();
                break;
            case UI_Enum.ScrollDirectionEnum.Up:
                iUiGesture.OnUp();
                break;
            case UI_Enum.ScrollDirectionEnum.Down:
                iUiGesture.OnDown();
                break;
        }
    }
}
