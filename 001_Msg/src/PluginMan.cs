/*
 * Connects the game to a native store plugin on the current Unity activity. Login, purchase and
 * product-list requests go out as Java calls, and the results come back through the public on*
 * methods. onLogin splits the reply into uid, timestamp and token, builds a login packet and hands
 * it to UI_Login. onGetIabProducts parses a '%'-separated list into ProductInfo entries for the
 * stored callback. activity is set by Init, which Login and BuyItem call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parses one product record of six comma-separated fields: id, price, currency, sku, title and
/// description. For example, "3,0.99,USD,sku_a,Gems,More" gives id 3 and price 0.99.
/// </summary>
public class ProductInfo
{
    public int id;
    public float price;
    public string priceCurrency;
    public string sku;
    public string title;
    public string des;

    public ProductInfo(string info)
    {
        string[] tStr = info.Split(',');
        id = int.Parse(tStr[0]);
        price = float.Parse(tStr[1]);
        priceCurrency = tStr[2];
        sku = tStr[3];
        title = tStr[4];
        des = tStr[5];
    }
}

public class PluginMan : MonoBehaviour
{
    static AndroidJavaObject activity;
    static bool is_plugin_init;

    /// <summary>
    /// Each access searches for the object named EventSystem and returns its PluginMan, adding one
    /// if it has none.
    /// </summary>
    public static PluginMan Instance
    {
        get
        {
            return TweenHelper.GetOrAddComponent<PluginMan>(GameObject.Find("EventSystem"));
        }
    }

    /// <summary>
    /// runInBackground is set on every call. The activity lookup happens only once, guarded by
    /// is_plugin_init.
    /// </summary>
    static void Init()
    {
        Application.runInBackground = true;
        if (is_plugin_init)
        {
            return;
        }
        is_plugin_init = true;

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void Login()
    {
        // While a login is in flight or already done, further calls do nothing. onLogin clears
        // is_logining, but it sets is_logined only after a well-formed reply.
        if (is_logining || is_logined) { return; }
        is_logining = true;
        Debug.LogWarning("[store_sdk] Login");

        TcpManager.Instance.SendIdle();

        Init();
        activity.Call("request_google_login");
    }

    public void BuyItem(int productId, string mobileTrans)
    {
        Debug.LogWarning("[store_sdk] productId:" + productId + ", mobileTrans:" + mobileTrans);

        TcpManager.Instance.SendIdle();

        Init();
        activity.Call("request_google_iab_pay", Session.SERVER_ID,
            ClientDateBase.Instance().PlayerInfoData.PlayerID,
            productId, mobileTrans);
    }

    bool is_logining = false;
    bool is_logined = false;

    public void onLogin(string info)
    {
        // 登陆waitting展示期间，按home退到后台，污染了新的登陆；
        // 实际user不想登陆，登陆处理完，会下发正常登入指令，服务器会处理
        Debug.LogWarning("[store-sdk] onLogin");
        is_logining = false;
        if (info == null || info == string.Empty)
        {
            MessageBox.ShowMessage("login failed,please check network and retry");
            return;
        }

        // The reply is expected as uid%timestamp%token. For example, "u1%12345%abc" gives uid "u1"
        // (also stored in Session.UID) and timestamp 12345. A reply with fewer than three parts
        // returns with is_logined still false, so Login can be called again.
        string[] splits = info.Split('%');
        if (splits.Length < 3) return;

        is_logined = true;
        string uid = Session.UID = splits[0];
        long timeStamp = long.Parse(splits[1]);
        string token = splits[2];
        Debug.LogWarning("[store-sdk] onLogin: uid" + uid + ", timeStamp:" + splits[1] + "(" + timeStamp + ")");

        Packet pac = new Packet(MsgCode.CS_SYTALIA_LOGIN);
        Msg.CS_QuasaRiaLogin r2Login = new Msg.CS_QuasaRiaLogin();
        r2Login.uid = uid;
        r2Login.time = timeStamp;
        r2Login.sign = token;
        r2Login.version = SingletonGeneric<VersionManager>.Instance.LocalVersion;
        pac.WriteProtobuf(r2Login);
        UI_Login.Instance.SetUID(pac);

        HelpShiftControl.Init(uid);
    }

    Action<Dictionary<int, ProductInfo>> callback_GetIabProductInfo = null;
    public void GetIabProductInfo(int[] productIDs, Action<Dictionary<int, ProductInfo>> callback)
    {
        // Unlike Login and BuyItem, this method does not call Init, so activity must already have
        // been set by one of them.
        if (productIDs == null || callback == null) { return; }

        this.callback_GetIabProductInfo = callback;
        activity.Call("request_google_iab_products", productIDs);
    }

    public void onGetIabProducts(string info)
    {
        // Each '%'-separated segment becomes one ProductInfo keyed by its id. A repeated id makes
        // Dictionary.Add throw before the callback runs.
        string[] splits = info.Split('%');
        Dictionary<int, ProductInfo> _dictProductInfo = new Dictionary<int, ProductInfo>();

        for (int i = 0; i < splits.Length; i++)
        {
            ProductInfo _proInfo = new ProductInfo(splits[i]);
            _dictProductInfo.Add(_proInfo.id, _proInfo);
            LegacyLogger.Log("Plugin", "ProductInfo:" + _proInfo.id + "--" + splits[i]);
        }

        if (this.callback_GetIabProductInfo != null)
        {
            this.callback_GetIabProductInfo(_dictProductInfo);
        }
    }

    public void onShowLog(string info)
    {
        LegacyLogger.Log("Plugin", info);
    }

    public void onShowMessageBox(string info)
    {
        MessageBox.ShowMessage(info);
    }


}
