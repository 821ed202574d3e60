/*
 * Draws an immediate-mode debug strip at the screen bottom. It shows a label with the own player's
 * info and the count from Session.Instance, plus a guide id field with buttons that load that
 * guide or end all guides.
 */
using UnityEngine;
using System;


public class HMOnGui : MonoBehaviour {

    Rect mRect;

    string str_guide_id = "41000901";

    void OnGUI_2()
    {
        if (Session.Self != null)
        {
            GUI.Label(new Rect(300, Screen.height - 20, 500, 100), Session.Self.ToString() + "| 9宫内其他玩家数：" + Session.Instance.Count);
        }

        str_guide_id = GUI.TextField(new Rect(0, Screen.height - 30, 60, 30), str_guide_id);
        if (GUI.Button(new Rect(65, Screen.height - 30, 60, 30), "Run"))
        {
            // int.Parse throws on a non-numeric field.
            GuideMan.Instance.LoadGuide(int.Parse(str_guide_id));
        }
        if (GUI.Button(new Rect(130, Screen.height - 30, 60, 30), "Remove"))
        {
            GuideMan.Instance.TerminateAllGuide();
        }
    }

    /// <summary>
    /// 外部调用设置宫格的大小
    /// </summary>
    /// <param name="rect"></param>
    public void Init(Rect rect)
    {
        this.mRect = rect;
    }

    void OnDrawGizmos()
    {
    }
}
