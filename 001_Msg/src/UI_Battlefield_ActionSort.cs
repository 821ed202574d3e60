/*
 * Animates one portrait in the turn-order bar. setIcon fills the red or blue frame according to
 * the hero's side, and move slides the portrait horizontally between slot positions taken from
 * UI_Battlefield.sortPositionList. A portrait that reaches slot 1 hands its image to currentHero,
 * hides itself and is parked at slot 12.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_Battlefield_ActionSort : MonoBehaviour
{
    /// <summary>
    /// Current slot key into sortPositionList; setIcon seeds it with the hero's foId.
    /// </summary>
    public int oldIndex;
    public string IconName;

    public void setIcon(FightHero hero)
    {
        oldIndex = hero.Info.foId;
        string side = hero.Info.side == 0 ? "Red" : "Blue";
        IconName = hero.HeroIconName;
        transform.Find(side + "/IconMask/image__hero_icon").GetComponent<Image>().sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(hero.HeroIconName);
        transform.Find(side).gameObject.SetActive(true);
    }

    public void move(int newIndex)
    {
        if (newIndex != oldIndex)
        {
            StartCoroutine(moveStep(newIndex));
        }
    }

    IEnumerator moveStep(int newIndex)
    {
        Vector2 start = Battlefield.Instance.ui_battle.sortPositionList[oldIndex];
        Vector2 end = Battlefield.Instance.ui_battle.sortPositionList[newIndex];
        // Splits the x distance into ten steps over eleven frames while keeping the start y. For
        // example, from x 0 to x 100 the step is 10, and the positions are 0, 10, …, 100.
        float step = (end.x - start.x) / 10;
        // Updated before the animation, so a later move starts from the target slot.
        oldIndex = newIndex;
        for (int i = 0; i <= 10; i++)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(start.x + step * i,start.y);
            yield return null;
        }
        // 如果是第一个，图片需要变换
        if (newIndex == 1)
        {
            Battlefield.Instance.ui_battle.currentHero.GetComponent<Image>().sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(IconName);
            this.gameObject.SetActive(false);
            moveReady();
        }
    }

    public void moveReady()
    {
        transform.GetComponent<RectTransform>().anchoredPosition = Battlefield.Instance.ui_battle.sortPositionList[12];
        oldIndex = 12;
    }
}
