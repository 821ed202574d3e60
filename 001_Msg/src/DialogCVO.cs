/// <summary>
/// One line of a dialog. The key is Id, while DialogID groups the lines.
/// </summary>
public class DialogCVO : IRow
{
    /// <summary>
    /// 每个单独出现的字符
    /// </summary>
    public int Id;
    /// <summary>
    /// 步骤
    /// </summary>
    public int Step;
    /// <summary>
    /// 对话ID
    /// </summary>
    public int DialogID;
    /// <summary>
    /// 跳转到指定的UI
    /// </summary>
    public int JumpUI;
    /// <summary>
    /// 按钮的文字
    /// </summary>
    public string ButtonLanguage;

    /// <summary>
    /// 按钮开放的等级
    /// </summary>
    public int ButtonLv;
    
    /// <summary>
    /// 传送门位置
    /// </summary>
    public int Transfer;

    public int FightMap;
    /// <summary>
    /// 资源Index
    /// </summary>
    public string NPCPrefab;
    /// <summary>
    /// 名字
    /// </summary>
    public string NameID;
    /// <summary>
    /// NPC框位置
    /// 0 左对齐
    /// -1 右对齐
    /// </summary>
    public int NPCPosition;
    /// <summary>
    /// 语言Index
    /// </summary>
    public string DialogLanguage;

    public string TraditionalChinese;
    public string English;
    /// <summary>
    /// 语音文件
    /// </summary>
    public string Voice;

    public override int getKey()
    {
        return Id;
    }
}
