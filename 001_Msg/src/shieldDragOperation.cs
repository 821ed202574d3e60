/*
 * Implements the three drag handler interfaces with empty bodies, so this object claims drag
 * events and they stop here instead of reaching parent handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class shieldDragOperation : MonoBehaviour ,IDragHandler,IBeginDragHandler,IEndDragHandler {
    public void OnBeginDrag(PointerEventData eventData){
    }
    public void OnDrag(PointerEventData eventData){
    }
    public void OnEndDrag(PointerEventData eventData){
    }
}
