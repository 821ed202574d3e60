/*
 * Places one card of the seven-day fan from the depth and index the page passes in. Side cards
 * tween in 0.2 s to a fanned x position and tilt ±60° around Y. The selected card, marked by depth
 * 7, snaps flat to a middle position. Depth also sets the sibling order, so cards with a higher
 * depth draw over cards with a lower one.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 活动一覧：七日豪华好礼：一张礼物卡
/// </summary>
public class UI_WelfareHall_SevenDayGift_CardItem : UI_Behaviour
{
    private Vector2 startCardPosition = new Vector2(80,0);
    private Vector2 endCardPosition = new Vector2(520, 0);
    private Vector2 selectedCardPosition = new Vector2(155, 0);
    private const float Offset_SideToSide = 35;

    [SerializeField]private int index;
    [SerializeField]private int depth;

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);

        depth = (int)objects[0];
        // When only the depth is passed, index defaults to 0.
        index = objects.Length <= 1 ? 0 : (int)objects[1];

        // Pauses this transform's running tweens so that a move started by an earlier redraw does
        // not keep running against the new one.
        CacheTransform.DOPause();

        if (depth != 7)
        {
            // Cards to the left of the selection carry negative indexes and tilt −60°; cards to
            // the right carry positive indexes and tilt 60°.
            var eulerAnglesY = index <= 0 ? -60 : 60;
            var anchoredXPosition = index >= 0 ? JudgeRightPosition(index) : JudgeLeftPosition(index);
            var anchoredPosition = new Vector2(anchoredXPosition, 0);
            CacheTransform.DOAnchorPos(anchoredPosition, 0.2f);
            CacheTransform.DORotate(new Vector3(0, eulerAnglesY, 0), 0.2f);
        }
        else
        {
            float middleCardPosX = 0;
            // For index 0–2 and 6 the x is 155 + (index+1) × 35, for example 190 for index 0 and
            // 400 for index 6; indexes 3–5 use fixed values.
            if (index == 3) middleCardPosX = 285;
            else if(index == 4) middleCardPosX = 315;
            else if (index == 5) middleCardPosX = 350;
            else middleCardPosX = selectedCardPosition.x + (index + 1)*35;

           CacheTransform.anchoredPosition = new Vector2(middleCardPosX,0);
        
           CacheTransform.rotation = Quaternion.identity;
        }
       
        CacheTransform.SetSiblingIndex(depth);
    }

    /// <summary>
    /// Left cards start at x 80 and step 35 to the right for each position further out; index −2
    /// gives (2−1) × 35 + 80 = 115.
    /// </summary>
    private float JudgeLeftPosition(int _index)
    {
        return (Mathf.Abs(_index) - 1) * Offset_SideToSide + startCardPosition.x;
    }

    /// <summary>
    /// Right cards start at x 520 and step 35 to the left; index 3 gives 520 − 2 × 35 = 450.
    /// </summary>
    private float JudgeRightPosition(int _index)
    {
        return endCardPosition.x - (_index - 1) * Offset_SideToSide;
    }
}
