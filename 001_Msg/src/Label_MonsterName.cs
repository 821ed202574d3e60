/*
 * Shows a localized monster name label whose buttons act on the linked Monster. OnInitWindow finds
 * the child controls and routes both buttons to OnButtonClick, so SetPlayer must run before a
 * click on the option button. Clicking the option button makes the local player reach the monster
 * and then calls its PlayOpen. The challenge text is filled from a language key each time the base
 * language refresh runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Label_MonsterName :UI_Behaviour_Language
{
		private Button button__ok;
		private Button button__opt1;
		private Text text__name;
		private Monster player;
		private Text image__language_challege;

		public Label_MonsterName ()
		{
		}

		public void SetPlayer (Monster player)
		{
				this.player = player;
		}

		protected override void OnInitWindow ()
		{
				// Both this lookup and text__name use the same child path, so the Button and the
				// Text come from one object.
				button__ok = transform.Find ("button__opt1/text__rolename").GetComponent<Button> ();
				button__opt1 = transform.Find ("button__opt1").GetComponent<Button> ();
				text__name = transform.Find ("button__opt1/text__rolename").GetComponent<Text> ();

				UGUI_EventListener.Get (button__ok.gameObject).onClick = OnButtonClick;
				UGUI_EventListener.Get (button__opt1.gameObject).onClick = OnButtonClick;

				// Index 1 puts this label just after the first sibling in its parent's draw order.
				transform.SetSiblingIndex (1);
				this.text__name.gameObject.SetActive (true);
				this.button__opt1.gameObject.SetActive (true);

				if (Application.platform == RuntimePlatform.WindowsEditor) {
						text__name.fontSize = 20;
				}
		}


		protected override void OnOpenWindow (params object[] objects)
		{

		}

		public void SetName (string nameId)
		{
				InitWindow ();
				// InitWindow runs first so text__name is set even if SetName arrives before the
				// window was initialised.
				this.text__name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language (nameId);
		}

		private void OnButtonClick (GameObject go)
		{
				if (go == this.button__ok.gameObject) {
						if (this.player == Session.Self) {
								return; 
						}
				} else if (go == this.button__opt1.gameObject) {
						// Within 3 world units PlayOpen runs at once; farther away, e.g. 5 units,
						// the player auto-walks there and PlayOpen runs in the arrival callback.
						if (Vector3.Distance (player.transform.position, Session.Self.position) < 3.0f) {
								player.PlayOpen ();
						} else {
								Session.Self.AutoWalking (player.transform.position, () => {
										player.PlayOpen ();
								});
						}
				}
		}

		protected override void OnInitLanguageComponent ()
		{
				base.OnInitLanguageComponent ();
				// The base runs first, then this label looks up its own text child.
				this.image__language_challege = transform.Find ("button__opt1/text__word").GetComponent<Text> ();
		}

		protected override void UpdateShowLanguage ()
		{
				base.UpdateShowLanguage ();
				SetLanguageImage (image__language_challege, "MonsterName1001");
		}
}
