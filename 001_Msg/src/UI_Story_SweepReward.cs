/*
 * Card for one sweep result showing its number, experience, coin and dropped items. OnOpenWindow
 * fills the texts and parks each used item slot off-grid at (-200, -200). ShowAnimation later
 * tweens the slots into a five-column grid 0.2 s apart and returns the total time, which the sweep
 * panel uses to schedule its next step.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;
using DG.Tweening;

public class UI_Story_SweepReward : UI_Behaviour_Language
{
    private Text text__times;
    private Text text__coin_num;
    private Text text__spirit_num;
    private UI_Common_Item[] uiCommonItemArrary;

    private int showAnimationItems;
    private float interaveTime = 0.2f;

    //语言
    private Text Text__getitem;

    protected override void OnInitWindow()
    {
        text__spirit_num = transform.Find("text__spirit_num").GetComponent<Text>();
        text__coin_num = transform.Find("text__coin_num").GetComponent<Text>();
        text__times = transform.Find("text__times").GetComponent<Text>();
        uiCommonItemArrary = transform.Find("Grid_Items").GetComponentsInChildren<UI_Common_Item>(true);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Expects the BatchNode in objects[0] and its zero-based position in objects[1], shown as
        // position + 1.
        BatchNode data = (BatchNode)objects[0];
        int currentShowIndex = (int)objects[1];
        showAnimationItems = data.dropItem.Count;
        text__times.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1007").Replace("%1", (currentShowIndex+1).ToString());
        text__spirit_num.text = data.roleExp.ToString();
        text__coin_num.text = data.coin.ToString();

        for (int i = data.dropItem.Count; i < uiCommonItemArrary.Length; ++i)
        {
            uiCommonItemArrary[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < data.dropItem.Count; ++i)
        {
            uiCommonItemArrary[i].CacheTransform.anchoredPosition = new Vector2(-200, -200);
        }
        for (int i = 0; i < data.dropItem.Count; ++i)
        {
            uiCommonItemArrary[i].OpenWindow(data.dropItem[i].itemDataId , data.dropItem[i].itemNum);
        }
        // Clipping is forced once the full slide-in time has passed, at 0.2 s per item.
        DelayHelper.DelayDo(interaveTime * showAnimationItems, () => { GameUtil.ForceClipping(gameObject); });
    }

    public float ShowAnimation()
    {
        //动画 0.2的间隔
        for (int i = 0; i < showAnimationItems; ++i)
        {
            // Five slots per row. Column 0 gets x 35 and other columns x = col*75 + 35, the first
            // row y -35 and later rows y -108. Example: index 7 is column 2, so it moves to (185,
            // -108).
            DelayHelper.DelayDo(i * interaveTime, index => uiCommonItemArrary[index].CacheTransform.DOAnchorPos(new Vector2(index%5==0?35:(index%5*75+35), (index<=4 ? -35 : -108)), interaveTime), i);
        }
        // 4 items return 0.8 s.
        return showAnimationItems * interaveTime;
    }


    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        Text__getitem = transform.Find("text__getitem").GetComponent<Text>();
    }

    protected override  void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        Text__getitem.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Story1008");
    }
}
