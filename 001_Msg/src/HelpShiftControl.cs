/*
 * Starts the Helpshift SDK once per process and opens its FAQ screen from a button. The static
 * Init installs the SDK and logs in the given user id; the static flag makes later calls return at
 * once. Each instance connects its child "button__faq" to OnClick. OnClick shows the FAQs with the
 * shared config map through the static handle that Init sets.
 */
using System.Collections.Generic;
using DataBaseSpace;
using Helpshift;
using UnityEngine;
using UnityEngine.UI;

public class HelpShiftControl : MonoBehaviour
{
    private static HelpshiftSdk help;
    private static Dictionary<string, object > configMap = new Dictionary<string, object>();
    private static bool is_helpsdk_init = false;

    public static void Init(string uid)
    {
        Debug.LogWarning("app_sdk ---HelpShiftControl-Init--111");
        if (is_helpsdk_init)
        {
            return;
        }
        Debug.LogWarning("app_sdk ---HelpShiftControl-Init--222");
        // The flag is set before install and login, so any second call returns early.
        is_helpsdk_init = true;
        help = HelpshiftSdk.getInstance();
        Debug.LogWarning("app_sdk ---HelpShiftControl-Init--333");
        help.install("YOUR_HELPSHIFT_API_KEY",
                             "support.example",
                             "YOUR_HELPSHIFT_APP_ID");
        Debug.LogWarning("app_sdk ---HelpShiftControl-Init--444");
        // The user is logged in with the uid and empty strings for the other two arguments.
        help.login(uid,string.Empty,string.Empty);
        Debug.LogWarning("app_sdk ---HelpShiftControl-Init--555");
    }

    Button button__faq;
    void Start(){
        button__faq = transform.Find("button__faq").GetComponent<Button>();
        UGUI_EventListener.Get(button__faq.gameObject).onClick = OnClick;
    }

    void OnClick(GameObject go){
        if(go == button__faq.gameObject){
            help.showFAQs(configMap);
        }
    }
}
