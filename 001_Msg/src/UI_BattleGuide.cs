/*
 * Runs a three-page battle tutorial in which each page's next button hides that page and shows the
 * next. Awake calls init, which finds the pages, buttons and text fields, fills the texts from
 * language keys and routes all three buttons to OnClick. The last button destroys the tutorial
 * object and tells the guide manager the battle guide is done.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_BattleGuide : MonoBehaviour
{

    private Button button__step1;
    private Button button__step2;
    private Button button__step3;

    private Text stepDes1;
    private Text stepDes2;
    private Text stepDes3;
    private Text stepDes4;

    private Transform step1;
    private Transform step2;
    private Transform step3;

    void Awake()
    {
        this.init();
    }

    /// <summary>
    /// Public, so it can run again. Handlers are set by assignment, so a second call replaces them
    /// rather than adding duplicates.
    /// </summary>
    public void init()
    {
        button__step1 = transform.Find("Step1/button__next").GetComponent<Button>();
        button__step2 = transform.Find("Step2/button__next").GetComponent<Button>();
        button__step3 = transform.Find("Step3/button__next").GetComponent<Button>();

        stepDes1 = transform.Find("Step1/text__des").GetComponent<Text>();
        // Page 2 has two description texts, so four texts fill three pages.
        stepDes2 = transform.Find("Step2/text__des1").GetComponent<Text>();
        stepDes3 = transform.Find("Step2/text__des2").GetComponent<Text>();
        stepDes4 = transform.Find("Step3/text__des").GetComponent<Text>();

        this.stepDes1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleGuide1001");
        this.stepDes2.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleGuide1002");
        this.stepDes3.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleGuide1003");
        this.stepDes4.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BattleGuide1004");

        step1 = transform.Find("Step1").GetComponent<Transform>();
        step2 = transform.Find("Step2").GetComponent<Transform>();
        step3 = transform.Find("Step3").GetComponent<Transform>();

        UGUI_EventListener.Get(button__step1.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__step2.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__step3.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        // Step 1 leads to step 2 and step 2 to step 3. These handlers only show the next page;
        // they do not check which page is visible.
        if (go == button__step1.gameObject)
        {
            step1.gameObject.SetActive(false);
            step2.gameObject.SetActive(true);
        }
        else if (go == button__step2.gameObject)
        {
            step2.gameObject.SetActive(false);
            step3.gameObject.SetActive(true);
        }
        else if (go == button__step3.gameObject)
        {
            step3.gameObject.SetActive(false);
            // Unity destroys objects at the end of the frame, so the BattleGuideDone call after
            // this still runs.
            GameObject.Destroy(gameObject);
            SingletonGeneric<GuideMan>.Instance.BattleGuideDone();
        }
    }
}
