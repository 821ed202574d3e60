/*
 * Chest reward slot that, after the base item setup, labels itself with the item's name or, when
 * only coin info exists, with the coin's translated name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Common_Chest_Item : UI_Common_Item 
{
	private Text text__item_name;
	protected override void OnInitWindow()
	{
		base.OnInitWindow ();
		this.text__item_name = this.transform.Find ("text__item_name").GetComponent<Text> ();
	}

	protected override void OnOpenWindow(params object[] objects)
	{
		base.OnOpenWindow (objects);
		// The base open fills one of the two caches; the coin name is a language key, so it goes
		// through ResMan.
		if (this.cacheCItemInFo != null) {
			this.text__item_name.text = this.cacheCItemInFo.Name;
		} else {
			this.text__item_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language (this.cacheCoinInFo.ItemName);
		}
	}
}
