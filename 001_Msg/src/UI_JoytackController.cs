/*
 * Drives the player from an on-screen joystick knob. A press runs the queued start callbacks,
 * dragging moves the knob to the pointer, and a release or any ended touch snaps the knob back and
 * runs the queued stop callbacks. Each frame, Update clamps the knob to 40 units from origin. Past
 * a 0.2-unit dead zone it maps the knob direction onto the ground plane and moves the player
 * toward a point ahead.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;

public class UI_JoytackController : MonoBehaviour, IDragHandler
{
	static Channel callback_start = new Channel();
	static Channel callback_stop = new Channel();
	
	public static void AddStartCallback_Once(System.Action callback)
	{
		if (callback != null)
		{
			callback_start.Write(callback);
		}
	}
	public static void AddStopCallback_Once(System.Action callback)
	{
		if (callback != null)
		{
			callback_stop.Write(callback);
		}
	}
	/// <summary>
	/// Callbacks are one-shot, since each is read out of the channel before it runs. A callback
	/// that queues another one therefore has that one run in the same loop.
	/// </summary>
	public static void RunStartCallback()
	{
		while (callback_start.Count > 0)
		{
			System.Action callback = callback_start.Read<System.Action>();
			callback();
		}
	}
	public static void RunStopCallback()
	{
		while (callback_stop.Count > 0)
		{
			System.Action callback = callback_stop.Read<System.Action>();
			callback();
		}
	}
	
    public static bool _abort = false;

    public static bool abort
    {
        get
        {
            return _abort;
        }
        set
        {
            _abort = value;
        }
    }

	private Vector3 origin; 
	private Transform selfTransform;
	private float distance;
	Vector3 abort_pos = new Vector3();
    float moveMaxDistance = 40f;
    float activationDistance = 0.2f ;
    float joy_speed = 1.5f;

    public Vector3 movePosNorm
    {
        get;
        private set;
    }

	void Awake()
	{
		UGUI_EventListener.Get(gameObject).onDown = ev_OnDown;
		UGUI_EventListener.Get(gameObject).onUp = ev_OnDragEnd;
		origin = transform.localPosition;
		selfTransform = transform;
	}
	
	void ev_OnDown(GameObject go)
	{
        abort = false;
		
		SingletonGeneric<GuideMan>.Instance.CheckTodo4_Draging(true);

        RunStartCallback();

        LegacyLogger.Log("joy","joytack press");
	}
	void ev_OnDragEnd(GameObject go)
	{
		selfTransform.localPosition = origin;

		SingletonGeneric<GuideMan>.Instance.CheckTodo4_Draging(false);
		RunStopCallback();
        LegacyLogger.Log("joy","joytack free");
	}
	public void OnDrag(PointerEventData eventData)
	{
		ev_OnDrag(gameObject, eventData.position);
	}
	void ev_OnDrag(GameObject go, Vector2 dragPos)
	{
        abort = false;
		selfTransform.position = new Vector3(dragPos.x, dragPos.y, 0);
	}

	void Start()
	{
	}

	void Update()
	{
        if (Session.Self == null) {return;}
         

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            // The end of any touch, on any finger, resets the knob and fires the stop callbacks,
            // whether or not that touch was holding the knob.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                ev_OnDragEnd(this.gameObject);
            }
        }
        distance = Vector3.Distance(selfTransform.localPosition, origin);
        if (distance >= moveMaxDistance)
        {

            // Pulls the knob back onto the 40-unit circle in the same direction. For example, an
            // offset of (60,80), at distance 100, becomes (24,32).
            Vector3 movePos = origin + (selfTransform.localPosition - origin) * moveMaxDistance / distance;
            selfTransform.localPosition = movePos;
        }
        if (abort)
        {
			// While abort is set, the stop callbacks run every frame and the player does not move.
			// A press or a drag clears abort.
			UI_JoytackController.RunStopCallback();
            return;
        }

        if (Vector3.Distance(selfTransform.localPosition, origin) > activationDistance)
        {
            movePosNorm = (selfTransform.localPosition - origin).normalized;
            // Screen y becomes world z, so pushing the knob up moves the player along +z. For
            // example, an offset of (3,4) normalizes to (0.6,0.8,0) and becomes (0.6,0,0.8).
            movePosNorm = new Vector3(movePosNorm.x, 0, movePosNorm.y);
            if (this.movePosNorm != Vector3.zero)
            {
                // The target lies joy_speed*(1+deltaTime) ahead of the player. With deltaTime 0.02
                // that is 1.5*1.02 = 1.53 units.
                Vector3 target = Session.Self.position + this.movePosNorm * (joy_speed + joy_speed * Time.deltaTime);
				Session.Self.MoveTo(target);
            
            }
            else
            {
				Session.Self.MoveTo(Session.Self.position);
            }    
        }    
    }
}
