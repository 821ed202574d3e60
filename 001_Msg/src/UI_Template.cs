/*
 * Template UI component. Start looks up child buttons named button__return and button__replay,
 * which must exist, and routes both clicks to OnButtonClick. OnButtonClick tells them apart by
 * comparing the clicked GameObject with each button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Template : MonoBehaviour
{
	private Button button__return;
	private Button button__replay;

	void Start()
	{
		button__return = transform.Find("button__return").GetComponent<Button>();
		button__replay = transform.Find("button__replay").GetComponent<Button>();
		UGUI_EventListener.Get(button__return.gameObject).onClick = OnButtonClick;
		UGUI_EventListener.Get(button__replay.gameObject).onClick = OnButtonClick;
	}

	private void OnButtonClick(GameObject go)
	{
		if (go == button__return.gameObject)
		{
		}
		else if (go == button__replay.gameObject)
		{
		}
	}
}
