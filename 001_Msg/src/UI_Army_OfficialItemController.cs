/*
 * Row widget for one official entry: caches three Text children on init, and on open fills them
 * from the C_Army_OfficalInfo passed as the first argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Army_OfficialItemController : UI_Behaviour
{
    private Text text__official;
    private Text text__official_level;
    private Text text__contribution_num;

    protected override void OnInitWindow()
    {
        text__contribution_num = transform.Find("text__contribution_num").GetComponent<Text>();
        text__official = transform.Find("text__official").GetComponent<Text>();
        text__official_level = transform.Find("text__official_level").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a C_Army_OfficalInfo, or the cast throws.
        C_Army_OfficalInfo csv__ArmyIfficalInfo = (C_Army_OfficalInfo)objects[0];
        text__contribution_num.text = (csv__ArmyIfficalInfo.Contribution).ToString();
        text__official.text = csv__ArmyIfficalInfo.Name;
        // The level column shows the entry's Id.
        text__official_level.text = (csv__ArmyIfficalInfo.Id).ToString();
    }
}
