/*
 * Walks a character across the navigation mesh and keeps its visual model and movement state in
 * step. Start adds and tunes a NavMeshAgent; MoveTo, and MouseClick through it, set a destination
 * and raise is_moving, and Update polls every frame until the character reaches the target or
 * stays still too long, then calls StopMove, which halts the agent and calls OnMoveEnd. The
 * position setter and FlyTo snap the character onto the mesh instead of walking it there.
 * Subclasses supply the hooks for init, per-frame work, move start and end, target changes and
 * figure swaps.
 */
using UnityEngine;
using System;
using Module.Log;

public abstract class BasePlayer<INFO>:NewAnimatorHelper
{
	protected INFO _info;
	Vector3 lastPosition;//上一帧角色位置
	/// <summary>
	/// Time.time when the character was first seen stalled short of its target; 0 means no stall is
	/// being timed.
	/// </summary>
	float invalid_move_time;

	public bool is_moving = false;
	
	/// <summary>
	/// Time of the last click that passed the camera and 0.3 second checks in MouseClick.
	/// </summary>
	float las_move_click = 0;
	
	/// <summary>
	/// Run once when a move reaches its target; StopMove clears it, so a move that ends for any
	/// other reason never calls it.
	/// </summary>
	Action pathCallback;
	protected int _index = -1;
	
	void Awake(){
		OnInit();
	}
	
	void Start(){
		mNavAgent = this.gameObject.AddComponent<NavMeshAgent>();
		mNavAgent.radius = 0.01f;
		mNavAgent.speed = 5f;
		mNavAgent.angularSpeed = 360f;
		mNavAgent.acceleration = 45f;
		mNavAgent.stoppingDistance = 0f;
	    // MoveTo ignores every call until this flag is set, because the agent does not exist
	    // before Start.
	    mStarted = true;
	}
	
	void OnEnable(){
		if(mui_actor_name != null){
			mui_actor_name.gameObject.SetActive(true);
		}
	}
	
	void OnDisable(){
		ClearAnimator();
		if(mui_actor_name != null){
			mui_actor_name.gameObject.SetActive(false);
		}
	}
	
	void Update(){
		OnUpdate();
		if(is_moving){
			// Arrival compares only x and z within 0.02, so a height difference after mesh
			// snapping does not block it.
			var a = IsSamePosition(position, MoveTargetPosition, 0.02f);
			if(!a){
				// Moving less than 0.02 since the last frame counts as stalled; e.g. stalled first
				// at 3.0 s, the move stops on the first frame at or after 3.7 s.
				if(IsSamePosition(position, lastPosition, 0.02f)){
					if (invalid_move_time <= 0) {
						invalid_move_time = Time.time;
					} else {
  						if (Time.time - invalid_move_time >= 0.7f) {
							invalid_move_time = 0;
							StopMove();
  						}
					}
				}else{
					invalid_move_time = 0;
					lastPosition = this.transform.position;
				}
			}else{
				// The callback must run before StopMove, which clears pathCallback.
				if (pathCallback != null) {
					pathCallback();
					pathCallback = null;
				}
				StopMove();
				invalid_move_time = 0;
			}
		}
	}
	
	protected abstract void OnInit();
	protected abstract void OnUpdate();
	protected abstract void OnMoveStart();
	protected abstract void OnMoveEnd(bool abort);
	protected abstract void OnSetMoveTarget(Vector3 pos);
	protected abstract void MC_SetFigure(GameObject figure);
	
	
	GameObject mFigure;
	[SerializeField]
	private string mOriginName;
	public GameObject Figure
	{
		get{
			return mFigure;
		}
		set{
			if(mFigure != null){
				UnityEngine.Object.Destroy(mFigure);
			}
			
			mFigure = value;
			
			if(value != null)
			{
				// The prefab's name is kept in a serialized field before the object is renamed and
				// parented with its local position at zero.
				mOriginName = value.name;
				value.name = "figure";
				value.transform.localPosition = Vector3.zero;
				value.transform.SetParent(transform, false);
			
				animator = value.GetOrAddComponent<UnityEngine.Animator>(); 
				// The new figure starts on Run or Idle to match the current movement state.
				if (is_moving){
					PlayAnimator("Run", null, 0.15f, true);
				} else {
					PlayAnimator("Idle", null, 0.15f, true);
				}	
				
				MC_SetFigure(value);
			}
			
		
		}
	}
	
	protected Label_PlayerName mui_actor_name;
	
	NavMeshAgent mNavAgent;
	bool mStarted = false;
	
	Vector3 mTargetPosition = Vector3.zero;
	public Vector3 MoveTargetPosition{
		get{
			return mTargetPosition;
		}
	}
	
	public Vector3 position{
		set{
			Vector3 pos = new Vector3(value.x, value.y, value.z);
			NavMeshHit NH;
	       // Snaps to the nearest mesh point within 10000 units over all areas; the target is
	       // reset too, so a move in progress counts as arrived on the next Update.
	       if (NavMesh.SamplePosition(pos , out NH , 10000f , -1)) {
				this.gameObject.transform.position = NH.position;
				mTargetPosition = NH.position;
			}else{
				Logger.LogError("can not put on nav mesh");
			}
		}
		get{
			return this.gameObject.transform.position;
		}
	}
	
	public INFO Info{
		get{
			return _info;
		}
	}
	
	public void StopMove(){
		if(is_moving){
			is_moving = false;
			pathCallback = null;
			// Pointing the agent at its own position halts the path; OnMoveEnd gets false both on
			// arrival and on a stall.
			mNavAgent.SetDestination( this.position );
			OnMoveEnd(false);
		}
	}
	
	protected bool IsSamePosition(Vector3 pos1, Vector3 pos2, float distance = 0.02f){
		// Ignores y, so positions at different heights match.
		return Mathf.Abs(pos1.x - pos2.x) < distance && Mathf.Abs(pos1.z - pos2.z) < distance;
	}
	
	
	public void Destroy(){
		if(null != mui_actor_name){
			GameObject.Destroy(mui_actor_name.gameObject);
			mui_actor_name = null;
		}
		GameObject.Destroy(gameObject);
	}
	
	public virtual void SetInfo(INFO value)
	{
		_info = value;
	}
	
	public void MouseClick()
	{
		if(null == Camera.main || Time.time - las_move_click < 0.3f ) return;
		las_move_click = Time.time;
		if (Logic_Main.Ui_main == null || !Logic_Main.Ui_main.isActiveAndEnabled){
			return;
		}
		var currentStage = MainGame.Instance.CurrentStage as TownStage;
		if(currentStage != null)
		{
			var ss = currentStage.getSceneManager();
			// If the scene manager opens its secret first monster, the click is used up and no
			// move starts.
			if(ss.TryOpenSecretFirstMonster())
			{
				return;
			}
		}
		
		
		// A team member who isn't leader cannot move by clicking and gets a tip instead.
		if( ClientDateBase.Instance()._GroupData.IsInTeam && ClientDateBase.Instance()._GroupData.IsTeamLeader == false ){//队伍设置命令玩家
			ErrorDialog.ShowTips_Language("TeamLanguage025");
			return;
		}
		
		var ray =Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit HitInfo;
		if( Physics.Raycast(ray, out HitInfo) == true){
			
			GameObject go = SingletonGeneric<ResMan>.Instance.LoadEffect_Mouse("Effect/eff_dianji");
			go.transform.position = HitInfo.point;
			MoveTo(HitInfo.point);
		}
	}
	
	
	public void FlyTo(Vector3 pos){
		// For the local player the jump happens inside a screen transition with the UI hidden; the
		// second callback brings the UI back and sends CS_SCENE_LOADED with the player's index.
		// Other players are moved at once, with the agent disabled while the transform is set.
		if( this == Session.Self ){
			UIManager.Instance.CloseAllUiThenBackToScence();
			Logic_Main.Ui_main.SetUIMainState(false);
			SwirlEffect.SetTransition(Camera.main, () => {
				mNavAgent.enabled = false;
				this.position = pos;
				mNavAgent.enabled = true;
			}, () => {
				Logic_Main.Ui_main.SetUIMainState(true);
				Msg.CS_Scene_Loaded dd = new Msg.CS_Scene_Loaded();
				dd.areaId = Session.Self.Index;
				Session.Send(MsgCode.CS_SCENE_LOADED ,dd);
			});
		}else{
			mNavAgent.enabled = false;
			this.position = pos;
			mNavAgent.enabled = true;
		}
	}
	
	public void MoveTo(Vector3 pos, Action callback = null){
		if(!mStarted)
			return;
		if(!this.gameObject.activeSelf)
			return;
		// The callback is replaced even when the near-duplicate check below returns early.
		pathCallback = callback;
		// While moving, targets within 0.2 of the current one are ignored to avoid restarting the same path.
		if(is_moving && IsSamePosition(mTargetPosition, pos, 0.2f))return;
		NavMeshHit NH;
       	if (NavMesh.SamplePosition(pos , out NH , 10000f , -1)) {
			var _pos = NH.position;
			// Only yaw is kept, so the character turns toward the target without tilting.
			transform.LookAt(_pos);
			var eulerAngles = transform.eulerAngles;
			eulerAngles.x = eulerAngles.z = 0;
			transform.eulerAngles = eulerAngles;
			mTargetPosition = _pos;
			mNavAgent.SetDestination( _pos );
			
			is_moving = true;	
			invalid_move_time = 0;
			OnMoveStart();
			OnSetMoveTarget(_pos);
		}else{
			Logger.LogWarn("navmesh move to error position");
		}
	}
}
