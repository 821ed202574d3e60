using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// An update prompt on the base canvas. Confirm opens the game's store page through a market URL,
/// and cancel quits the application. Neither button closes the window.
/// </summary>
public class UI_UpdateNotice : UIWindow
{
    Button button__confirm;
    Button button__cancel;
   
    protected override void OnInitWindow()
    {
        button__confirm = transform.Find("ButtonGroup/button__confirm").GetComponent<Button>();
        button__cancel = transform.Find("ButtonGroup/button__cancel").GetComponent<Button>();
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnButtonClick;
    }
    private void OnButtonClick(GameObject go)
    {

        if (go == button__confirm.gameObject)
        {
            Application.OpenURL("market://details?id=com.example.game");
        }
        else if (go == button__cancel.gameObject)
        {
            // Application.Quit does nothing inside the Unity editor, so cancel only has an effect
            // in a built player.
            Application.Quit();
        }
    }

    protected override void OnSetParent()
    {
        this.mParentType = UIParentEnum.BaseCanvas;
        base.OnSetParent();
    }
}
