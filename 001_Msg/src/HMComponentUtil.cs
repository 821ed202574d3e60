using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts one value of a data provider on one widget. An HMDataProviderEnum changes the widget's
/// state instead (None leaves it as it is); any other value shows the widget and is drawn by it:
/// a cell takes it as its data, a text shows it, an image loads the sprite at that path.
/// </summary>
public static class HMComponentUtil
{
    public static void SetUIValue(MonoBehaviour ui, object data)
    {
        if (data is HMDataProviderEnum)
        {
            switch ((HMDataProviderEnum)data)
            {
                case HMDataProviderEnum.VisibleFalse:
                    ui.gameObject.SetActive(false);
                    break;
                case HMDataProviderEnum.VisibleTrue:
                    ui.gameObject.SetActive(true);
                    break;
                case HMDataProviderEnum.Disable:
                    SetEnable(ui, false);
                    break;
                case HMDataProviderEnum.Enable:
                    SetEnable(ui, true);
                    break;
            }
            return;
        }
        ui.gameObject.SetActive(true);
        if (ui is HMComponent)
        {
            ((HMComponent)ui).SetData(data);
        }
        else if (ui is Text)
        {
            ((Text)ui).text = data == null ? string.Empty : data.ToString();
        }
        else if (ui is Image)
        {
            if (data is Sprite)
            {
                ((Image)ui).sprite = (Sprite)data;
            }
            else if (data is string)
            {
                SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync((string)data, (Image)ui);
            }
        }
    }

    /// <summary>
    /// A button stops taking clicks; any other graphic is greyed.
    /// </summary>
    private static void SetEnable(MonoBehaviour ui, bool enable)
    {
        if (ui is Selectable)
        {
            ((Selectable)ui).interactable = enable;
        }
        else if (ui is Graphic)
        {
            ((Graphic)ui).color = enable ? Color.white : Color.gray;
        }
    }
}
