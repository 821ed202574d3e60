using System.Collections.Generic;
public class System_GuideIsUiReady : ISystem
{
    Dictionary<string, IGuideIsUiReady> guideUidic = new Dictionary<string, IGuideIsUiReady>();

    /// <summary>
    /// A repeated name is logged and ignored, so the first entry stays; a null entry is skipped.
    /// </summary>
    public void Register(string name, IGuideIsUiReady isUiReady)
    {
        if (guideUidic.ContainsKey(name))
        {
            Logger.LogError("【System_GuideIsUiReady】 Repeat Register GuideIsUiReady");
            return;
        }
        if (isUiReady == null)
            return;
        guideUidic.Add(name, isUiReady);
    }

    public void UnRegister(string name)
    {
        if (!guideUidic.ContainsKey(name))
            return;
        guideUidic.Remove(name);
    }

    /// <summary>
    /// An unregistered name reads as not ready.
    /// </summary>
    public bool IsGuideSystemReady(string name)
    {
        return guideUidic.ContainsKey(name) && guideUidic[name].IsGuideSystemReady(name);
    }

    public void ResetSystem()
    {
        guideUidic.Clear();
    }
}
