/*
 * Shows the condition that opens a locked story. OnOpenWindow takes a UI_struct.Map: Key selects
 * the condition kind and Value is the number inserted into the localized text. It shows the
 * matching level or star row, then activates the panel itself. UpdateShowLanguage refills the star
 * row's fixed description whenever the language refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Story_OpenCondition : UI_Behaviour_Language
{
    /// <summary>
    /// 星数开启
    /// </summary>
    private UnityEngine.UI.Text text__condition_star;
    private UnityEngine.UI.Text text__des_star;
    /// <summary>
    /// 等级开启
    /// </summary>
    private UnityEngine.UI.Text text__condition_lv;

    private GameObject starGameObject;
    private GameObject lvGameObject;

    protected override void OnInitWindow()
    {
        // isAutoEnable is cleared here. The panel becomes visible through the explicit SetActive
        // at the end of OnOpenWindow.
        isAutoEnable = false;
        text__condition_star = transform.Find("Grid_Condition/Condition_Star/text__condition").GetComponent<Text>();
        text__des_star = transform.Find("Grid_Condition/Condition_Star/text__des").GetComponent<Text>();
        text__condition_lv = transform.Find("Grid_Condition/Condition_Level/text__condition").GetComponent<Text>();

        // The background image stops catching raycasts, so clicks pass through it.
        transform.Find("Image").GetComponent<Image>().raycastTarget = false;

        starGameObject = transform.Find("Grid_Condition/Condition_Star").gameObject;
        lvGameObject = transform.Find("Grid_Condition/Condition_Level").gameObject;
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        UI_struct.Map kvp =(UI_struct.Map) objects[0];
        //开启关键
        if (kvp.Key == 1)
        {
            starGameObject.SetActive(false);
            lvGameObject.SetActive(true);
            //文本：通过玩家等级【26%1】开启
            text__condition_lv.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1011", false,false).Replace("%1", kvp.Value.ToString());
        }
        else if (kvp.Key == 2)
        {
            lvGameObject.SetActive(false);
            starGameObject.SetActive(true);
            //文本：【26%1】星开启
            text__condition_star.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1009", false,false).Replace("%1", kvp.Value.ToString());
        }
        else if (kvp.Key ==3)
        {
            lvGameObject.SetActive(false);
            starGameObject.SetActive(true);
            //文本：全球【26%1】星开启
            text__condition_star.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1013", false, false).Replace("%1", kvp.Value.ToString());
        }
        CacheGameObject.SetActive(true);
    }
    //刷新语言
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        //星数到开启
        text__des_star.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1010", false,false);
    }

}
