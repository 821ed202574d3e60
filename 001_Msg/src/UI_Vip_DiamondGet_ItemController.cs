/*
 * Drives one prize slot of the diamond draw. It stores the item id it shows, passes that id and
 * its icon's sprite to UI_Vip.updateDictionnary, and shows or flashes its selection highlight when
 * asked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Vip_DiamondGet_ItemController :UI_Behaviour {
	
	private Image image__selected;
	private Image image__item_icon;
	private Text text__diamond_num;
	private int cache_Itemid;
	public int Cache_Itemid {
		get {
			return cache_Itemid;
		}
	}

	protected override void OnInitWindow ()
	{
		image__item_icon = transform.Find ("IconMask/image__item_icon").GetComponent<Image> ();
		image__selected = transform.Find ("image__selected").GetComponent<Image> ();
		
		text__diamond_num = transform.Find ("text__diamond_num").GetComponent<Text> ();
	}
	
	protected override void OnOpenWindow (params object[] objects)
	{
		InitWindow();
		int itemid=(int)objects[0];
		cache_Itemid=itemid;
		UI_Vip.updateDictionnary (cache_Itemid, image__item_icon.sprite);

		text__diamond_num.text = cache_Itemid.ToString ();
	}

	public void SetSelect (bool arg)
	{
		InitWindow();
		image__selected.gameObject.SetActive (arg);
	}

	/// <summary>
	/// Turns the highlight on and switches it off after time seconds; the draw chains these calls
	/// so the highlight travels across the slots.
	/// </summary>
	public void DealySetSelect (float time)
	{
		// Each entry point calls InitWindow before touching the images, since the parent drives
		// slots directly.
		InitWindow();
		image__selected.gameObject.SetActive (true);
		DelayHelper.DelayDo (time, () => {
			image__selected.gameObject.SetActive (false);
		});
	}


}
