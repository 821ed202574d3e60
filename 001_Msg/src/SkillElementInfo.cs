/// <summary>
/// Read-only view of one skill element row. SetInfo fetches the row from SkillElementCTable by id
/// and every property reads from it, so SetInfo must come first. The effect properties return
/// values already split by the row's FliterData, with the effect name and its attach node exposed
/// separately. The two Has properties let callers test for an effect without comparing strings
/// themselves.
/// </summary>
public class SkillElementInfo
{
    SkillElementCVO skillElementCvo;
    public int buffOver;

    public int ID
    {
        get { return skillElementCvo.ID; }
    }

    public string BuffIcon
    {
        get { return skillElementCvo.buffIcon;}
    }

    public string BuffModel
    {
        get { return skillElementCvo.buffModel; }
    }

    public string BuffAction
    {
        get { return skillElementCvo.buffAction; }
    }

    public string BuffEffect
    {
        get { return skillElementCvo.buffEffect; }
    }

    public int BuffWordType
    {
        get { return skillElementCvo.buffWordType; }
    }

    public string BuffShield
    {
        get { return skillElementCvo.buffShield; }
    }

    public string BuffEffectDummy
    {
        get { return skillElementCvo._buffEffectDummy; }
    }

    public string BuffWord
    {
        get { return skillElementCvo.buffWord; }
    }

    public string BuffUseEffect
    {
        get { return skillElementCvo.buffUseEffect; }
    }

    public string BuffUseEffectDummy
    {
        get { return skillElementCvo._buffUseEffectDummy; }
    }

    public string BuffDes
    {
        get { return skillElementCvo.buffDes; }
    }

    /// <summary>
    /// Multi-line dump of the row's fields for logging.
    /// </summary>
    public override string ToString()
    {
        return "ID:"+ ID +
               "\nBuffIcon:" + BuffIcon +
               "\nBuffModel:" + BuffModel +
               "\nBuffAction:" + BuffAction +
               "\nBuffEffect:" + BuffEffect +
               "\nBuffEffectDummy:" + BuffEffectDummy +
               "\nBuffWord:" + BuffWord +
               "\nBuffUseEffect:" + BuffUseEffect +
               "\nBuffUseEffect:" + BuffUseEffectDummy +
               "\nBuffDes:" + BuffDes;
    }

    /// <summary>
    /// 英雄播放特效
    /// </summary>
    public bool HasBuffEffect
    {
        // False when the effect name is empty or is the "-1" marker that FliterData leaves
        // unsplit; any other value counts as an effect.
        get { return BuffEffect != string.Empty && BuffEffect != "-1"; }
    }

    /// <summary>
    /// 触发特效
    /// </summary>
    public bool HasBuffExecuteEffect
    {
        // Applies the same test to the triggered effect name.
        get { return BuffUseEffect != string.Empty && BuffUseEffect != "-1"; }
    }

    public void SetInfo(int id)
    {
        skillElementCvo = SingletonGeneric<LoaderManager>.Instance.GetTable<SkillElementCTable>().Get(id);
    }
}
