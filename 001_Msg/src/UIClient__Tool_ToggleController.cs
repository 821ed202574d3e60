/*
 * Keeps a Toggle's visual state in step with its value. It shows the Checkmark child when on and
 * the Background child when off, and can fill and rotate an optional text__word label under each.
 * The child lookups happen in OnInitWindow, and every public method calls InitWindow first so
 * those references exist before use.
 */
using HSGameEngine.Tools;
using UnityEngine;
using UnityEngine.UI;
public class UIClient__Tool_ToggleController :UI_Behaviour_Language {
    Toggle m_toggle;
    // 背景
    GameObject Background;
    // 前面的勾勾
    GameObject Checkmark;
    // Toggle处于开
    Text text_onToggleOn;
    // Toggle处于关  
    Text text_OnToggleFalse;

    protected override void UI_Awake()
    {
        base.UI_Awake();
        InitWindow();
        
    }
    protected override void OnInitWindow()
    {
        m_toggle = GetComponent<Toggle>();
        Background = transform.Find("Background").gameObject;
        Checkmark = transform.Find("Checkmark").gameObject;
        // The labels are optional. Only the Background side is tested, and the Checkmark label is
        // then assumed to exist too.
        if (Background.transform.Find("text__word") != null)
        {
            text_OnToggleFalse = Background.transform.Find("text__word").GetComponent<Text>();
            text_onToggleOn = Checkmark.transform.Find("text__word").GetComponent<Text>();
        }
        // Every value change runs OnValueChanged, which swaps which child is visible.
        m_toggle.onValueChanged.AddListener(OnValueChanged);
    }
    /// <summary>
    /// 当Toggle的状态切换的时候
    /// </summary>
    public void OnValueChanged(bool arg0)
    {
        InitWindow();
        m_toggle.isOn = arg0;
        Checkmark.SetActive(arg0);
        // Exactly one of the two children is active at a time: Checkmark when on, Background when
        // off.
        Background.SetActive(!arg0);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
       
    }
    /// <summary>
    /// 设置协议按钮的文字
    /// </summary>
    /// <param name="toggleonPath">open时候的key</param>
    /// <param name="togglefalsePath">关闭时候的key</param>
    /// <param name="needTransferN">是否需要转义字符N</param>
    public void SetLanguageToggleImage__UpdateShow(string toggleonPath, string togglefalsePath,bool needTransferN=false)
    {
        InitWindow();

        CanUpdateLanguage();
        //确保存在关闭状态的文本UI
        if (text_OnToggleFalse == null)
        {
            return;
        }
        text_OnToggleFalse.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(togglefalsePath, needTransferN);
        text_onToggleOn.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(toggleonPath, needTransferN);
    }
    /// <summary>
    /// 设置协议按钮的文字的旋转
    /// </summary>
    /// <param name="valueZ">z轴的大小</param>
    public void Rotatetext(float valueZ)
    {
        // Needs both labels found in OnInitWindow; both get the same Z rotation in degrees.
        InitWindow();
        text_OnToggleFalse.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, valueZ));
        text_onToggleOn.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, valueZ));
    }
}
