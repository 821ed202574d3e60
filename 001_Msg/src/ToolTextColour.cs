/*
 * Colours and formats a registered Text label: a red tint when an owned amount is below a needed
 * amount or a flag asks for it, white otherwise, plus a compact number display. Register must be
 * called first, because every method writes to the stored Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolTextColour   {
	private Text _Text {get; set;}
	private int needNum{get; set;}
	private int OwnNum{get; set;}

	public void Register(Text _text)
	{
		_Text = _text;
	}

	public void changedTextColor(int needNum,int OwnNum)
	{
		this.needNum = needNum;
		this.OwnNum = OwnNum;
		if (this.OwnNum < this.needNum) 
		{
			_Text.color = new Color (1, 0.09411766f, 0.09411766f);
		}
		else
		{
			_Text.color = new Color (1, 1, 1);
		}
	}

	public void changedTextColor(bool canChangedColour)
	{
		if (canChangedColour) 
		{
			_Text.color = new Color (1, 0.09411766f, 0.09411766f);
		}
		else
		{
			_Text.color = new Color (1, 1, 1);
		}
	}

	public void SetNumCount(int _number)
	{
		// Values of 100000 and above are shown in units of 10000 with the Main1010 language
		// suffix, and integer division drops the rest: 123456 gives "12" plus the suffix, while
		// 99999 stays "99999".
		string tempStrNumber = _number >= 100000 ? (_number/10000).ToString() + SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1010") : _number.ToString();
		_Text.text = tempStrNumber;
	}

}
