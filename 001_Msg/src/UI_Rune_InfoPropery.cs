/*
 * Draws one line of the rune property list: the Map parameter's Key picks the property name and
 * its Value the amount, formatted with the same helpers as the info panel's single view.
 */
using UI_struct;
using UnityEngine;
using UnityEngine.UI;

public class UI_Rune_InfoPropery : UI_Behaviour
{
     private Text text__property_name;
     private Text text__property_num;
    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        text__property_name = transform.Find("text__property_name").GetComponent<Text>();
        text__property_num = transform.Find("text__property_num").GetComponent<Text>();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The first parameter must be a boxed Map, or the cast throws.
        Map map = (Map)objects[0];
        text__property_name.text = UI_Behaviour_Helper.GetProperyFuctionDesByType(map.Key, false) + "";
        text__property_num.text = "+ " + UI_Behaviour_Helper.GetDesByProperyType(map.Key, map.Value);
    }
}
