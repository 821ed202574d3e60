/*
 * Shows a localized NPC name with a button that sends the player to that NPC's function. The
 * window is initialised in UI_Awake and again in SetPlayer, and SetPlayer stores the key that
 * UpdateShowLanguage turns into text. Clicks are throttled to one per half second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Label_NpcName :UI_Behaviour_Language
{
		private Button button__npc;
		private Text text__npc;
		private Tool_Npc player;
		private string prefabName;
		private float last_click_time = 0;

		public void SetPlayer (Tool_Npc player, string prefabNpcName)
		{
				InitWindow ();
				this.player = player;
				this.prefabName = prefabNpcName;
				UpdateShowLanguage ();
		}

		protected override void UI_Awake ()
		{
				base.UI_Awake ();
				InitWindow ();
		}

		protected override void OnInitWindow ()
		{
				button__npc = transform.Find ("button__npc").GetComponent<Button> ();
				text__npc = transform.Find ("text__npc_name").GetComponent<Text> ();
				UGUI_EventListener.Get (button__npc.gameObject).onClick = OnButtonClick;

		}


		protected override void OnOpenWindow (params object[] objects)
		{
		}

		protected override void UpdateShowLanguage ()
		{
				base.UpdateShowLanguage ();
				// The language refresh can run before SetPlayer has given a key, so it returns
				// here and leaves the text alone.
				if (prefabName == null) {
						return; 
				}
				this.text__npc.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language (prefabName);
		}

		public void SetName (string labname)
		{
				InitWindow ();
		}

		private void OnButtonClick (GameObject go)
		{
				float tm = Time.time;
				// last_click_time starts at 0, so the first click passes once game time is past
				// 0.5. After a click at 10.0, a click at 10.3 is ignored and one at 10.6 passes.
				if (go == button__npc.gameObject && tm - last_click_time > 0.5f) {
						last_click_time = tm;
						Tool_Npc.GotoAndDoFunction (player.npcId, player.npcId + 5);
				}
		}
}
