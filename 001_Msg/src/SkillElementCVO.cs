/// <summary>
/// Row type for a skill element whose effect columns may carry an attach node after a colon.
/// FliterData splits buffEffect and buffUseEffect in place. The part before the colon replaces the
/// field, and the part after it goes to the matching dummy field.
/// </summary>
public class SkillElementCVO : IRow
{
    public int ID;
    public string buffIName;					//Buff图标
    public string buffIcon;						//Buff图标
    public string buffModel;					//模型
    public string buffAction;					//动作                            
    public string buffEffect;					//播放的特效ID                            
    public string buffWord;						//buff显示文字 
    public string buffUseEffect;					//触发buff时播放的特效
    public string buffShield;					//免疫的特殊效果
    public int buffWordType;					//buff显示文字特效表现方式 :1 ,飘出字 ,2 vs 文字
    public string buffDes;						//描述buff的文字信息

    public string _buffEffect;                  //播放的 特效ID
    public string _buffUseEffect;               //触发的 特效ID
    public string _buffEffectDummy;             //特效挂接节点
    public string _buffUseEffectDummy;          //触发挂接节点

    public override int getKey()
    {
        return ID;
    }

    public override void FliterData()
    {
        // A "-1" value is left untouched and its dummy stays null. Example: "fx_burn:Dummy2"
        // becomes buffEffect "fx_burn" with dummy "Dummy2", while "fx_burn" alone keeps its name
        // and gets no dummy.
        if (buffEffect != "-1")
        {
            string[] vec = buffEffect.Split(':');
            if (vec.Length >=1)
            {
                buffEffect = vec[0];
            }
            if (vec.Length >=2)
            {
                _buffEffectDummy = vec[1];
            }
        }
        if (buffUseEffect != "-1")
        {
            string[] vec1 = buffUseEffect.Split(':');
            if (vec1.Length >= 1)
            {
                buffUseEffect = vec1[0];
            }
            if (vec1.Length >= 2)
            {
                this._buffUseEffectDummy = vec1[1];
            }
        }
    }
}
