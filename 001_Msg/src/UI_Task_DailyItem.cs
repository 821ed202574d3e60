/*
 * Shows one daily task row with its description, points per completion, progress and an optional
 * jump button. OnOpenWindow takes a DailyTaskInfo as its first argument and returns without
 * changes if it is missing. The go button routes to the UI listed in the task's JumpUI.
 */
using System;
using UI_struct;
using UnityEngine;
using UnityEngine.UI;

public class UI_Task_DailyItem : UI_Behaviour
{
    private Button button__go;
    private Transform dummyRoot;
    private Text text__condition;
    private Text text__schedule;
    private Text text__score;
    private DailyTaskInfo _info;
    private string cache_icon;
    private GameObject cacheGameObject;
    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        dummyRoot = transform.Find("FunctionIcon");
        button__go = transform.Find("button__go").GetComponent<Button>();
        text__condition = transform.Find("text__condition").GetComponent<Text>();
        text__schedule = transform.Find("text__schedule").GetComponent<Text>();
        text__score = transform.Find("text__score").GetComponent<Text>();
        UGUI_EventListener.Get(button__go.gameObject).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (go == button__go.gameObject)
        {
            // With two or more JumpUI entries the first two are passed; otherwise the single entry
            // is used, so the list needs at least one element.
            if (_info.JumpUI.Count > 1) UIManager.Instance.JumpUi(_info.JumpUI[0], _info.JumpUI[1]);
            else UIManager.Instance.JumpUi(_info.JumpUI[0]);
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        _info = objects[0] as DailyTaskInfo;
        if (_info == null) return;
        UpdateIcon();
        text__condition.text = ResMan.Instance.LoadCSV_Language(_info.ActiveDes);
        text__schedule.text = ResMan.Instance.LoadCSV_Language("Task1006").Replace("%1", _info.OnceScore.ToString());
        text__score.text = _info.CurrentValue + "/" + _info.MaxScore;
        // A JumpUItype of -1 marks a task with no destination, so the button is hidden.
        button__go.gameObject.SetActive(_info.JumpUItype != -1);
    }

    private void UpdateIcon()
    {
        // The icon prefab is rebuilt only when its name changes: reopening the row with the same
        // FunctionIcon keeps the existing instance, while a new name destroys the old one and
        // loads FunctionIcon/<name> under the FunctionIcon holder.
        if (!string.IsNullOrEmpty(cache_icon) && cache_icon.Equals(_info.FunctionIcon)) return;
        if (cacheGameObject != null) GameObject.Destroy(cacheGameObject);
        cacheGameObject = ResMan.Instance.AddUI("FunctionIcon/" + _info.FunctionIcon, dummyRoot, false);
        cache_icon = _info.FunctionIcon;
    }
}
