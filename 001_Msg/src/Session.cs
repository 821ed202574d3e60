/*
 * Holds game-wide session state as statics on a MapManager singleton keyed by player id: server
 * id, uid, the local player, asset bundles and the sudoku grid. It also runs a small loading
 * overlay that blocks input. The request and UI-load helpers arm a short timer and show the
 * overlay only if their completion flag was not set in time, and a coroutine cycles its frames
 * while it stays active. The remaining methods build protobuf messages and send them through
 * TcpManager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using Msg;
using DataBaseSpace;
using ProtoBuf;
using ProtoBuf.Meta;

public class Session : MapManager<Session, int, Player>
{
	public static string SERVER_ID = "S3";

    public static string UID = "unauth";

    public static bool AUTO_TRUSTEE = false;

    public static Sudoku sudoku = null; 

    ///////////////////////////////////////////////

    public static int SpeedState = -1;
    private Player self;
    /// <summary>
    /// Reads and writes the field on the singleton instance, so every caller of Self sees the same
    /// player.
    /// </summary>
    public static Player Self
    {
        get
        {
            return Instance.self;
        }
        set
        {
            Instance.self = value;
        }
    }

    public static bool CampBattleStart;

    ////////////////////////////////////////////////

    /// <summary>
    /// 一个小loading动画
    /// 此小loading为显示大loading(SwitchLoading)之前的过渡动画
    /// </summary>
    private static GameObject gameObject__smallLoading;
    private static Image image__animation;

    /// <summary>
    /// Loads the overlay prefab lazily, only once, and leaves it hidden until
    /// ShowSmallLoading(true).
    /// </summary>
    public static void SmallLoadingInit()
    {
        if (gameObject__smallLoading == null)
        {
            gameObject__smallLoading = ResMan.Instance.LoadSmallLoading("CutLoading");
            image__animation = gameObject__smallLoading.transform.Find("CutLoading/Frame/image__animation").GetComponent<Image>();
            gameObject__smallLoading.SetActive(false);
        }
    }

    /// <summary>
    /// 遮罩一切操作
    /// </summary>
    /// <param name="enable"></param>
    public static void ShowSmallLoading(bool enable)
    {
        if (enable)
        {
            SmallLoadingInit();
            gameObject__smallLoading.SetActive(true);
            // Each enable starts a new animation coroutine on MainGame. The loop ends once the
            // overlay is inactive or destroyed.
            MainGame.Instance.StartCoroutine(ShowSmallLoadingAnimation());
        }
        else
        {
            if (gameObject__smallLoading != null)
            {
                gameObject__smallLoading.SetActive(false);
            }
            // Hiding the overlay counts as the server reply having arrived. This stops a pending
            // 0.3 s timer from showing it.
            _recievedSevercallback = true;
        }
    }

    private static bool _recievedSevercallback = false;

    /// <summary>
    /// 当发送了请求时,如果0.3秒内没有收到回调,就显示此动画并遮罩一切操作
    /// </summary>
    public static void ShowSmallLoading__WhenSendRequestToSever()
    {
        // The flag is reset before the timer is armed. If ShowSmallLoading(false) runs within 0.3
        // s, the delayed callback sees the flag and skips the overlay.
        _recievedSevercallback = false;
        DelayHelper.DelayDo(0.3f, () =>
        {
            if (_recievedSevercallback)
            {
                return;
            }
            ShowSmallLoading(true);
        });
    }

    private static bool _loadCompelete = false;
    public static void ShowSmallLoading__WhenLoadingUi()
    {
        _loadCompelete = false;
        DelayHelper.DelayDo(0.1f, () =>
        {
            if (_loadCompelete)
            {
                Debug.LogWarning("加载UI loading 无需开启");
                return;
            }
            Debug.LogWarning("加载UI loading 开启");
            ShowSmallLoading(true);
        });
    }

    public static void CloseSmallLoadingWhenLoadedUi()
    {
        // This sets the flag that the 0.1 s timer in ShowSmallLoading__WhenLoadingUi checks, so a
        // UI that finishes loading in time never shows the overlay.
        _loadCompelete = true;
        if (gameObject__smallLoading != null)
        {
            gameObject__smallLoading.SetActive(false);
        }
    }

    private static IEnumerator ShowSmallLoadingAnimation()
    {
        int index = 0;
        while (gameObject__smallLoading!=null && gameObject__smallLoading.activeInHierarchy)
        {
            // Frames are chosen by index % 11, cycling LoadingAnimation/0 through
            // LoadingAnimation/10. The 5 ms wait is shorter than most frames, so the sprite
            // changes about once per rendered frame.
            yield return new WaitForSeconds(0.005f);
            if (image__animation != null)
            {
                image__animation.sprite = ResMan.Instance.LoadSprite("LoadingAnimation/" + index % 11);
            }
            index++;
        }
    }

    /////////////////////////////////////////////////////////
    public static AssetBundle hero;

	public static AssetBundle monster;

	public static AssetBundle effects;

    /// <summary>
    /// Returns hero when it contains the named asset; otherwise it returns monster without checking
    /// it.
    /// </summary>
    public static AssetBundle GetHeroBundle(string heroName) {
        if(hero.Contains(heroName)) {
            return hero;
        }
        else {
            return monster;
        }
    }
    ////////////////////////////////////////////////////three belows:specfic to this manager

    public static Player GetPlayer(int id)
    {
        return Instance.Get(id);
    }

    public static void PlayerMoveTo(Player player, Vector3 pos)
    {
        if (player != null)
        {
            player.MoveTo(pos);
        }
    }


    public static void Send(Packet pack)
    {
        TcpManager.Instance.Send(pack);
    }

    public static void Send(short msgCode, IExtensible pb = null)
    {
        TcpManager.Instance.Send(msgCode, pb);
    }

    public static void SendRemoteSets(string key, string value, params string[] kvs)
    {
        // key/value is merged with kvs, which are read as alternating key, value pairs. For
        // example, ("a","1","b","2") adds a and b. A repeated key logs an error and nothing is
        // sent.
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add(key, value);
        for (int i = 0; i < kvs.Length; i += 2)
        {
            string k = kvs[i];
            string v = kvs[i + 1];
            if (dict.ContainsKey(k))
            {
                Logger.LogError("[AsyncStorage] 重复的Key:" + k + ":" + v);
                return;
            }
            dict.Add(k, v);
        }

        CS_KV_Set pb = new CS_KV_Set();
        foreach (string k in dict.Keys)
        {
            StringKV kv = new StringKV();
            kv.key = k;
            kv.value = dict[k];
            pb.value.Add(kv);
        }

        TcpManager.Instance.Send(MsgCode.CS_KV_SET, pb);
    }

    public static void SendShoppingRequest(int useNumber, int shopTypeId, int ShopitemId, int Itemid)
    {
        // The local purchase record is built from Itemid, while the packet carries ShopitemId.
        ShopbBoughtInfo shopbBought = new ShopbBoughtInfo(shopTypeId, Itemid, useNumber);
        ClientDateBase.Instance().TotalShopData.RegisterShoppingInfo(shopbBought);
        CS_ShopBuy pb = new CS_ShopBuy();
        pb.num = useNumber;
        pb.shopId = shopTypeId;
        pb.shopItemId = ShopitemId;
        Session.Send(MsgCode.CS_SHOP_BUY, pb);      
    }
}
