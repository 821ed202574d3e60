/*
 * Shows one property name and its explanation, passed to OpenWindow as the first and second
 * arguments.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Hero_PropertyTipsItem : UI_Behaviour
{
    private Text text__property;
    private Text text__property_explain;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        this.text__property = transform.Find("text__property").GetComponent<Text>();
        this.text__property_explain = transform.Find("text__property_explain").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // Both arguments must be present; a value that is not a string becomes null through the as
        // cast.
        var name = objects[0] as string;
        var des = objects[1] as string;
        this.text__property.text = name;
        this.text__property_explain.text = des;
    }
}
