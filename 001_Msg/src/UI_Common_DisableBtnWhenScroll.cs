/*
 * Forwards drag events from a child control to a ScrollRect found on itself or on an ancestor, so
 * the list still scrolls when a drag starts on the child. While the drag lasts, the child's own
 * Button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class UI_Common_DisableBtnWhenScroll : MonoBehaviour, IDragHandler, IEventSystemHandler, IBeginDragHandler, IEndDragHandler
{
	private Button m_button;
	private ScrollRect _parent__scrollrect;
	private bool hasButon;
	void Start()
	{
		FindScrollRect();
		m_button = GetComponent<Button>();
		hasButon = m_button != null;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (hasButon)
		{
			// The Button is off from the start of the drag until OnEndDrag turns it back on.
			m_button.enabled = false;
		}
		_parent__scrollrect.OnBeginDrag(eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		_parent__scrollrect.OnDrag(eventData);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (hasButon)
		{
			m_button.enabled = true;
		}
		_parent__scrollrect.OnEndDrag(eventData);

	}

	private void FindScrollRect()
	{
		Transform transform1 = transform;
		// Checks this object and at most nine ancestors, and stops at the first ScrollRect found.
		for (var i = 0; i < 10; i++)//i作为计数器 防止死循环
		{
			if (_parent__scrollrect == null)
			{
				_parent__scrollrect = transform1.GetComponent<ScrollRect>();
				transform1 = transform1.parent;
			}
			else
				break;
		}
	}
}
