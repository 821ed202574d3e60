/*
 * A confirmation popup whose confirm button runs callback_ok when one is set and then destroys the
 * popup's GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_ServerListNotice:MonoBehaviour
{
    Button button__confirm;
    private void Awake()
    {
        button__confirm = transform.Find("ButtonGroup/button__confirm").GetComponent<Button>();

        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnButtonClick;
    }

    public Action callback_ok;
    void OnButtonClick(GameObject go)
    {
        if (go == button__confirm.gameObject)
        {
            if (callback_ok!=null)
            {
                callback_ok();
            }
            // The popup is destroyed after the callback even when no callback was set.
            Destroy(gameObject);
        }
    }
}
