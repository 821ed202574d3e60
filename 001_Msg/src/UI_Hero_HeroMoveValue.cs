/*
 * Each update hides the object's own game object. On the first call it also caches the mana and
 * move Text components from the Mana and Move child paths.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

public class UI_Hero_HeroMoveValue : MonoBehaviour
{
    Text text__move_num;
    Text text__mana_num;

    /// <summary>
    /// 更新英雄每回合移动点数与每回合恢复（回车）点数
    /// </summary>
    public void SetUpdateShow(C_HeroInFo uiCHeroInfoClass)
    {
        (this.gameObject as GameObject).SetActive(false);
        if (text__mana_num == null || text__move_num == null)
        {
            text__mana_num = this.transform.Find("Mana/text__mana_num").GetComponent<Text>();
            text__move_num = this.transform.Find("Move/text__move_num").GetComponent<Text>();
        }
    }
}
