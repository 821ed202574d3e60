/*
 * Shows a standalone error dialog by loading the UI_ErrorDialog prefab and putting the text into
 * its text__message child. The two helpers first turn a language id or an error code into text
 * through ResMan, then pass it to ShowTips.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorDialog : MonoBehaviour
{
    public static GameObject ShowTips(string info)
    {
        GameObject go = ResMan.Instance.LoadUI("UI_ErrorDialog");
        Text text = go.transform.Find("text__message").GetComponent<Text>();
        text.text = info;
        go.gameObject.SetActive(true);

        return go;
    }

    public static void ShowTips_Language(string language_id)
    {
        string content = ResMan.Instance.LoadCSV_Language(language_id);
        ShowTips(content);
    }

    public static void ShowTips_ErrorCode(int errCode)
    {
        string info = ResMan.Instance.LoadCSV_ErrorInfo_String(errCode);
        ShowTips(info);
    }
}
