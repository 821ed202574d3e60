/*
 * Opens the shared item or coin tips window, picking one of two cached variants by the item's jump
 * type. Each variant is loaded on first use and reused afterward. A jump type of -1 selects the
 * no-origin variant.
 */
using ClientDataModel;
using DataBaseSpace;
using Msg;

public static class UI_TipsManager
{
    private static UI_Tips _uiShowCommonTips;


    private static UI_Tips_NoOrigin _uiShowCommonTipsNoOrigin;


    public static bool IsfunctionOpen = true;

    /// <summary>
    /// Only the origin tips window is hidden; the no-origin window is not touched.
    /// </summary>
    public static void CloseAllTips()
    {
        // Unity's bool test also treats a destroyed window as absent.
        if (_uiShowCommonTips)
        {
            _uiShowCommonTips.gameObject.SetActive(false);
        }

    }

    public static void ShowTips(C_ItemInfo info)
    {
        // Null info is ignored, so no window loads.
        if (info == null)
        {
            return;
        }
        BaseShowCommonTips(info.JumpUiType, info);
    }

    public static void ShowTips(CoinCVO info)
    {
        if (info == null)
        {
            return;
        }

        BaseShowCommonTips(info.JumpUItype, info);
    }

    private static void BaseShowCommonTips(int type, object obj)
    {
        // -1 means there is no jump target, which selects the no-origin variant.
        if (type != -1)
        {
            LoadCommonUiTips();
            _uiShowCommonTips.OpenWindow(obj);

        }
        else
        {
            LoadCommonUiTipsNoOrgin();
            _uiShowCommonTipsNoOrigin.OpenWindow(obj);
        }
    }


    private static void LoadCommonUiTips()
    {
        // The window loads once and is cached; if it has been destroyed, the Unity null check
        // makes it load again.
        if (!_uiShowCommonTips)
        {
            _uiShowCommonTips = ResMan.Instance.LoadUI("UI_Tips").GetComponent<UI_Tips>();
        }
    }

    private static void LoadCommonUiTipsNoOrgin()
    {
        if (!_uiShowCommonTipsNoOrigin)
        {
            _uiShowCommonTipsNoOrigin = ResMan.Instance.LoadUI("UI_Tips_NoOrigin").GetComponent<UI_Tips_NoOrigin>();
        }
    }
}
