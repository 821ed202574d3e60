/*
 * Drives a player's overhead name plate: name text, an auto-walk marker and a swinging "fighting"
 * badge. init looks up the children once, and Awake, SetPlayer and SetName all call it, so any of
 * them may come first. Each LateUpdate it projects the dummy's world position through the main
 * camera onto the name-label canvas camera. Clicking the name sends a loot message, does nothing,
 * or opens the role info panel, depending on the player.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Label_PlayerName :MonoBehaviour
{
		private Button button__ok;
		private Text text__name;
		private Image image__fighting;
		private GameObject AutoWalking;
		protected GameObject dummyNameLabel = null;
		protected GameObject mCanvas_NameLabel = null;

		private RectTransform rt__challenging_right;
		private RectTransform rt__challenging_left;
		private Player player;
		/// <summary>
		/// Set once init has run; later init calls return at once.
		/// </summary>
		private bool _isInit = false;
		/// <summary>
		/// When true, clicks on the name are ignored.
		/// </summary>
		private bool _isFighting;


		public Label_PlayerName ()
		{
		}

		public void SetPlayer (Player player)
		{
				this.init ();
				this.player = player;
		}

		public void SetDummy (GameObject dummy)
		{
				dummyNameLabel = dummy;
		}

		void Awake ()
		{
				init ();
		}

		void OnDestroy ()
		{
				ResetAnimation ();
		}

		void OnDisable ()
		{
				ResetAnimation ();
		}

		void LateUpdate ()
		{
				SetNameLablePosition ();
		}

		private void init ()
		{
				if (this._isInit) {
						return; 
				}
				// Set before the lookups, so a failed Find here is not retried on a later call.
				_isInit = true;
				button__ok = transform.Find ("text__rolename").GetComponent<Button> ();
				AutoWalking = transform.Find ("AutoWalking").gameObject;
				image__fighting = transform.Find ("image__fighting").GetComponent<Image> ();
				text__name = transform.Find ("text__rolename").GetComponent<Text> ();
				rt__challenging_right = image__fighting.transform.Find ("image__challenging_right").GetComponent<RectTransform> ();
				rt__challenging_left = image__fighting.transform.Find ("image__challenging_left").GetComponent<RectTransform> ();
				UGUI_EventListener.Get (button__ok.gameObject).onClick = OnButtonClick;

				transform.SetSiblingIndex (1);
				this.text__name.gameObject.SetActive (true);

				if (Application.platform == RuntimePlatform.WindowsEditor) {
						text__name.fontSize = 20;
				}

				// This must stay after image__fighting and both badge halves are found: it hides
				// the badge, and ResetAnimation is later called on those halves.
				this.SetFightiState (false);
		}

		public void SetAutoWalking (bool walking)
		{
				AutoWalking.SetActive (walking);
		}

		/// <summary>
		/// The label text also becomes the GameObject's name.
		/// </summary>
		public void SetName (string labname)
		{
				init ();
				this.text__name.text = labname;
				this.gameObject.name = labname;
		}

		public void SetFightiState (bool fighting)
		{
				_isFighting = fighting;
				// Only a true value starts the tweens. A false value just hides the badge, and the
				// tweens are stopped when the object is disabled or destroyed.
				if (fighting) {
						Animation ();
				}
				image__fighting.gameObject.SetActive (_isFighting);
		}

		private void Animation ()
		{
				// Killing any running tweens first keeps repeated calls from stacking loops on the
				// same transform.
				ResetAnimation ();
		
				// Each half swings 15 degrees on z over 0.25 seconds and yoyos back, looping
				// forever (-1). The right half keeps its 180 degree y flip so it mirrors the left.
				rt__challenging_left.DOLocalRotate (new Vector3 (0, 0, 15f), 0.25f).SetEase (Ease.OutQuad).SetLoops (-1, LoopType.Yoyo);
				rt__challenging_right.DOLocalRotate (new Vector3 (0, 180f, 15f), 0.25f).SetEase (Ease.OutQuad).SetLoops (-1, LoopType.Yoyo);
		}

		private void ResetAnimation ()
		{
				// The tweens are killed without completing them, and the rotations are then put
				// back to rest: right flipped 180 on y, left at identity.
				rt__challenging_right.DOKill (false);
				rt__challenging_left.DOKill (false);
				rt__challenging_right.localRotation = Quaternion.Euler (new Vector3 (0, 180f, 0));
				rt__challenging_left.localRotation = Quaternion.identity;
		}

		private void OnButtonClick (GameObject go)
		{
				if (go == button__ok.gameObject) {
						// A playerId of 1 is checked first, so that player sends the loot request
						// even if it is the local player or in a fight.
						if (player.Info.playerId == 1) {
								Session.Send (MsgCode.CS_LOOT_CREATURES, null);
						} else if (this.player == Session.Self || this._isFighting) {
								return; 
						} else {
								PlayerVO vo = player.Info;
								if (Logic_Main.Ui_main != null) {
										Logic_Main.Ui_main.RoleInfoEnter (vo);
								}
						}
				}
		}

		/// <summary>
		/// 计算UI名称板坐标
		/// </summary>
		/// <returns>The name lable position.</returns>
		private void SetNameLablePosition ()
		{

				// dummyNameLabel must be set through SetDummy before this runs while a main camera
				// exists. The canvas lookup is cached after its first success.
				if (Camera.main != null) {
						Vector3 camera_pos = Camera.main.WorldToScreenPoint (dummyNameLabel.transform.position);
						if (mCanvas_NameLabel == null) {
								mCanvas_NameLabel = UIManager.Instance.GetNameLable (UINameLableManager.NameLableType.Town);
						}
						Canvas canvas = mCanvas_NameLabel.GetComponent<Canvas> ();
						Camera cameraui = canvas.worldCamera;
						Vector3 fin = cameraui.ScreenToWorldPoint (camera_pos);
						// z is forced to 0 so the plate lies on the canvas plane whatever depth
						// the UI camera returned.
						transform.position = new Vector3 (fin.x, fin.y, 0);
				}
		}
}
