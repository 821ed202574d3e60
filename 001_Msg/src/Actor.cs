/*
 * Base for a Unity character that walks to queued waypoints or to a clicked ground point, and
 * keeps a screen-space name label over it. Subclasses do the actual motion through the MC_ methods
 * and are told about events through the On* hooks. Start runs MC_Init and then OnStart before
 * setting isInited; until then Update and SetMoveTarget do nothing. Each frame, Update checks for
 * arrival or a 0.7 s stall, and both cases go through Call_MoveEnd, which either issues the next
 * waypoint or ends the move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public abstract class Actor<INFO> : NewAnimatorHelper
{
    protected INFO _info = default(INFO);
	
	/// <summary>
	/// Last position where the actor was seen making progress; Update compares against it to detect
	/// a stall.
	/// </summary>
	Vector3 lastPosition;
    /// <summary>
    /// Time.time when the current stall began; 0 means no stall is being timed.
    /// </summary>
    float invalid_move_time = 0;

	//玩家的名字
	protected GameObject ui_actor_name = null;
	/// <summary>
	/// World-space anchor whose screen projection places the name label.
	/// </summary>
	protected GameObject dummyNameLabel = null;
	protected GameObject mCanvas_NameLabel = null;
    public bool is_moving = false;
    /// <summary>
    /// Time of the last accepted click, used for the 0.3 s throttle in MouseClick.
    /// </summary>
    float las_move_click = 0f;
    bool isInited = false;
    
    GameObject figure;
	[SerializeField]
    public GameObject Figure
    {
        get
        {
            return figure;
        }
        // Assigning a figure destroys the previous one, so figures are replaced rather than
        // stacked; assigning null removes the old figure and leaves none.
        set
        {
            
            if(figure != null)
            {
                GameObject.Destroy(figure);
            }
            figure = value;
			
            if (value != null)
            {
                value.name = "figure";
                value.transform.localPosition = Vector3.zero;
                // With worldPositionStays false, the zero local position is kept, so the figure
                // sits at the actor's origin.
                value.transform.SetParent(this.transform, false);
                // The animator comes from the new figure, and the starting animation follows the
                // current movement state.
                animator = value.GetOrAddComponent<Animator>();
                MC_SetFigure(value);
                if (is_moving)
                    PlayAnimator("Run");
                else
                    PlayAnimator("Idle");
            }
        }
    }

    Vector3 movePosition = Vector3.zero;
    public Vector3 MoveTargetPosition
    {
        get { return movePosition; }
    }

    /// <summary>
    /// The setter snaps the requested point to the nearest NavMesh point within 10000 units in any
    /// area (mask -1); if none is found, it logs an error and leaves the position unchanged.
    /// </summary>
    public Vector3 position { get { return this.gameObject.transform.position; } set
        {
            Vector3 v3_position = new Vector3(value.x,value.y,value.z);
            NavMeshHit hit;
            if(NavMesh.SamplePosition(v3_position, out hit, 10000, -1))
            {
                this.gameObject.transform.position = hit.position;
            }
            else
            {
                Logger.LogError("can not put on nav mesh");
            }
        }
    }

    public INFO Info { get { return _info; } }
    public virtual void SetInfo(INFO value) { _info = value; }

    public bool Active
    {
        get { return this.gameObject.activeSelf; }
        set { this.gameObject.SetActive(value); }
    }
    
    List<Vector3> path = new List<Vector3>();
    /// <summary>
    /// Index of the next waypoint to issue; it only grows until ClearPath.
    /// </summary>
    int pathIndex = 0;
    Action pathCallback;
    void ClearPath()
    {
        path.Clear();
        pathIndex = 0;
    }
    protected void AddPath(Vector3 pos) { path.Add(pos); }
    /// <summary>
    /// With AddPath(A), AddPath(B), RunPath(cb): A is issued, then B on arrival, and at B (2 is not
    /// &gt; 2) cb runs and then OnMoveEnd(false). With an empty path, cb and OnMoveEnd run
    /// immediately.
    /// </summary>
    protected void RunPath(Action callback = null)
    {
        pathCallback = callback;
        Call_MoveEnd(false);
    }
    /// <summary>
    /// An abort drops the remaining waypoints but still invokes the callback. The callback is
    /// cleared after it runs so it fires once, and OnMoveEnd comes last, after the path is reset.
    /// </summary>
    void Call_MoveEnd(bool abort)
    {
        if (path.Count > pathIndex && !abort)
        {
            SetMoveTarget(path[pathIndex]);
            ++pathIndex;
            return;
        }
        if (pathCallback != null)
        {
            pathCallback();
            pathCallback = null;
        }
        is_moving = false;
        ClearPath();
        OnMoveEnd(abort);
    }

    // set new move
    void SetMoveTarget(Vector3 target)
    {
        if (!isInited)
            return;

        // The actor faces the target with pitch and roll zeroed, so it only turns around the
        // vertical axis.
        transform.LookAt(target);
        var eulerAngles = transform.eulerAngles;
        eulerAngles.x = eulerAngles.z = 0.0f;
        transform.eulerAngles = eulerAngles;


        // While inactive, only the facing changes and no motion starts.
        if (gameObject.activeSelf)
        {
            movePosition = target;
            is_moving = true;
            // Resets the stall timer so that a stall from the previous leg does not carry into
            // this one.
            invalid_move_time = 0;
            OnMoveStart();
            MC_MoveTo(target);
            OnSetMoveTarget(target);

        }

    }

    void SetNewMoveTarget(Vector3 target)
    {
        // Clears any pending path callback, so it is not invoked when this move ends.
        pathCallback = null;
        SetMoveTarget(target);
    }

    /// <summary>
    /// Does nothing when not moving; unlike an aborted path, it discards the callback without
    /// calling it and reports OnMoveEnd(false).
    /// </summary>
    public void StopMove()
    {
        if (is_moving)
        {
            pathCallback = null;
            MC_StopMove();
            is_moving = false;
            ClearPath();
            OnMoveEnd(false);
        }
    }

    void SmoothRotate(Vector3 target)
    {
        // Target is a direction, not a point; at 60 fps the blend factor is 15/60 = 0.25 of the
        // remaining turn per frame.
        Quaternion targetRotation = Quaternion.LookRotation(target, Vector3.up);
        Quaternion newRotation = Quaternion.Lerp(transform.rotation, targetRotation, 15 * Time.deltaTime);
        transform.rotation = newRotation;
    }

    protected bool IsSamePosition(Vector3 pos1, Vector3 pos2)
    {
        // Only x and z are compared, within 0.01, so (1,0,1) and (1.005,3,1) count as the same
        // position.
        return Mathf.Abs(pos1.x - pos2.x) < 0.01f && Mathf.Abs(pos1.z - pos2.z) < 0.01f;
    }
    public void Destroy()
    {
		// The label is destroyed explicitly before the actor's own GameObject.
		if(ui_actor_name != null)
		{
			GameObject.Destroy(ui_actor_name);
			ui_actor_name = null;
		}
		GameObject.Destroy(gameObject);
    }
    
	public virtual void SetNameLablePosition()
	{
		if(Camera.main != null && ui_actor_name != null)
		{
			Vector3 tmp_pos = Camera.main.WorldToScreenPoint(dummyNameLabel.transform.position);
			
			// A negative z means the anchor is behind the camera, so the label is pushed
			// off-screen to x 10000 instead.
			if (tmp_pos.z < 0)//玩家在镜头之后
			{
				ui_actor_name.transform.position = new Vector3(10000, 0, 0);
				return;
			}
			
			if (mCanvas_NameLabel == null)
			{
                mCanvas_NameLabel = UIManager.Instance.GetNameLable(UINameLableManager.NameLableType.Town);
			}
			
			Vector3 posInCanvas = Vector3.zero;
			// Converts the screen point into a world point on the label canvas, using that
			// canvas's camera.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(
				mCanvas_NameLabel.transform as RectTransform, tmp_pos, 
				mCanvas_NameLabel.GetComponent<Canvas>().worldCamera, 
				out posInCanvas);
			ui_actor_name.transform.position = new Vector3(posInCanvas.x, posInCanvas.y, 0);
		}
	}
	
	protected void SetNameLabel(GameObject value,GameObject dummyNameLabel)
	{
		// A missing anchor is only logged; the label is still stored and placed at once rather
		// than waiting for LateUpdate.
		if(dummyNameLabel == null)
		{
			Debug.LogError("[dummy0] " + name + " dummy0不存在");
		}
		
		this.ui_actor_name = value;
		this.dummyNameLabel = dummyNameLabel;
		SetNameLablePosition();
	}
	
	public GameObject NameLabel
	{
		get
		{
			return ui_actor_name;
		}
	}
	#region unity function
	/// <summary>
	/// Label visibility follows the actor's enabled state.
	/// </summary>
	void OnEnable()
	{
		if(ui_actor_name != null)
		{
			ui_actor_name.SetActive(true);
		}
	}

	void OnDisable()
	{
		if(ui_actor_name != null)
		{
			ui_actor_name.SetActive(false);
		}
	}

	/// <summary>
	/// Runs after Update's movement, so the label tracks the actor's final position for the frame.
	/// </summary>
	void LateUpdate()
	{
		SetNameLablePosition();
	}

    void Update()
    {
        if(!isInited)
        {
            return;
        }

        OnUpdate();

        if (is_moving)
        {
            bool isMoved = IsSamePosition(position, MoveTargetPosition);
            if (isMoved)
            {
                Call_MoveEnd(false);
                invalid_move_time = 0;
            }
            else
            {
                // A stuck actor aborts after 0.7 s: if it stalls at t=5.0, the timer is set, and
                // at t=5.7 Call_MoveEnd(true) ends the move.
                if(IsSamePosition(position, lastPosition))
                {
                    if(invalid_move_time <= 0)
                    {
                        invalid_move_time = Time.time;
                    }
                    else if(Time.time - invalid_move_time >= 0.7f)
                    {
                        invalid_move_time = 0;
                        Call_MoveEnd(true);
                    }
                }
                else
                {
                    invalid_move_time = 0;
                    // Updated only while progress is made, so a stall is measured from the last
                    // point that moved.
                    lastPosition = this.transform.position;
                }
            }
            
        }
        
    }
	#endregion
	
	#region global click function
	//点击在地形材质上
	public void MouseClick()
	{
		// Only one click is accepted per 0.3 s. The timestamp is recorded before the UI check, so
		// a click rejected there still starts the throttle.
		if(Camera.main == null || Time.time - las_move_click < 0.3f)
		{
			return;
		}
		las_move_click = Time.time;
		if(Logic_Main.Ui_main == null || !Logic_Main.Ui_main.isActiveAndEnabled)
		{
			return;
		}
        Ray tmp_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit hitInfo;
		bool hit = Physics.Raycast(tmp_ray, out hitInfo);
		if(hit)
		{
			// The click effect appears at any hit, even when the actor is already at that spot.
			GameObject effect = SingletonGeneric<ResMan>.Instance.LoadEffect_Mouse("Effect/eff_dianji");
			effect.transform.position = hitInfo.point;
			
			if (IsSamePosition(hitInfo.point, position))
			{
				return;
			}
			
			// Keeps the actor's current height and takes only x and z from the hit point.
			Vector3 v3_clickPostion = new Vector3(hitInfo.point.x,position.y,hitInfo.point.z);
			
			SetNewMoveTarget(v3_clickPostion);
			
			return;
		}		
	}
	
	#endregion
	
	#region actor class function

    /// <summary>
    /// MC_ methods perform or stop the motion; On* methods are notifications to the subclass.
    /// </summary>
    protected abstract void OnStart();
    protected abstract void OnUpdate();
    protected abstract void OnMoveStart();
    protected abstract void OnMoveEnd(bool abort);
    protected abstract void OnSetMoveTarget(Vector3 pos);
    protected abstract void MC_SetFigure(GameObject figure);
    protected abstract void MC_Init();
    protected abstract void MC_MoveTo(Vector3 pos);
    protected abstract void MC_StopMove();

    void Start()
    {
        // MoveTargetPosition starts at the current position so it is valid before the first move.
        movePosition = position;
        MC_Init();
        OnStart();
        // Set last so that Update and SetMoveTarget stay idle until MC_Init and OnStart have both
        // run.
        isInited = true;
    }

    #endregion
    
    #region default animator functions
    protected void PlayHit(bool isDizzy)
    {
        if(isDizzy)
        {
            // When dizzy, the callback given to PlayAnimator starts Dizzy after Hit.
            PlayAnimator("Hit", ()=>{
                PlayAnimator("Dizzy");
            }, 0f);
        }
        else
        {
            PlayAnimator("Hit", null, 0f);
        }
    }
    protected void PlayDouge(bool isDizzy )
    {
        if (isDizzy)
        {
            PlayAnimator("Dodge", () => {
                PlayAnimator("Dizzy");
            });
        }
        else
        {
            PlayAnimator("Dodge");
        }
    }

    public void PlayStateOnly(string stateName, Action callback = null)
    {
        // Wraps the callback so that a null one is tolerated.
        PlayAnimator(stateName, ()=>{
            if(callback != null)
            {
                callback();
            }
        });
    }
    #endregion
}
