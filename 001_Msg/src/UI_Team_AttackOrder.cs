/*
 * Shows a slot's attack-order number and hides it by scaling to zero, so the object stays active
 * and its Text can still be found.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Team_AttackOrder : MonoBehaviour {
	private Text text__order_num;
	public int Index{get{ return index;}}
	[SerializeField]
	private int index;

	public void SetIndex(int num)
	{
		this.index = num;
	}

	public void SetSpeedOrder(string speed)
	{
		// The Text is looked up only on first use.
		if(text__order_num == null)
		{
			text__order_num = transform.Find("text__order_num").GetComponent<Text>();
		}
		text__order_num.text = speed;
		transform.localScale = Vector3.one;
	}

	public void Disable()
	{
		transform.localScale = Vector3.zero;
	}
}
