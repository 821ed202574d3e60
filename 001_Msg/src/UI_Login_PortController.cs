/*
 * Holds one server entry's address and port. Whenever its toggle turns on, it plays a click sound
 * and copies both values into the owning UI_Login. UI_Login creates it, calls SetUI_Login and
 * SetUpDateShow, and may switch its toggle on; Start then subscribes the listener and pushes the
 * values once if the toggle is already on.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;
/// <summary>
/// 服务器列表子节点
/// </summary>
public class UI_Login_PortController : MonoBehaviour
{
    //服务器名称
    public Text text__Label__name;

    Toggle toggle_this;
    public UI_Login uiLogin;
    void Awake()
    {
        // SetUpDateShow relies on these two lookups for the label and the toggle.
        text__Label__name = transform.Find("toggle__port/Label__name").GetComponent<Text>();
        toggle_this = transform.Find("toggle__port").GetComponent<Toggle>();
    }
    void Start()
    {
        toggle_this.onValueChanged.AddListener(SendInfoToUILogin);
        // A toggle switched on before Start fired no listener, so the initial selection is pushed
        // by hand. This needs uiLogin to be set already.
        if (toggle_this.isOn)
        {
            SendInfoToUILogin(true);
        }
    }
    public string IPAdrrees;
    public int ConnectPort;
    public void SetUI_Login(UI_Login login)
    {
        uiLogin = login;
    }
    //设置数据源对应的名字
    public void SetUpDateShow(string ipdress, int port, string Severname)
    {
        IPAdrrees = ipdress;
        ConnectPort = port;
        // An address of "-1" marks a server that is not open. Its label shows the not-open text
        // and its toggle is disabled, so it cannot be selected.
        text__Label__name.text = !IPAdrrees.Equals("-1") ? Severname : "暂未开放";
        toggle_this.enabled = !IPAdrrees.Equals("-1");      

    }

    void SendInfoToUILogin(bool isToggle)
    {
        // Only the switch to on writes back. A toggle turned off by the group does nothing, so the
        // last toggle turned on decides the server.
        if (isToggle)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
            uiLogin.Ipdress = IPAdrrees;
            uiLogin.Port = ConnectPort;
        }
    }
}
