using DG.Tweening;
using UnityEngine;

/// <summary>
/// The chat strip of the main screen. Uitalkenum is the channel it stands for, which the chat
/// screen opens on. The strip moves down with the bottom button group when that folds away, and
/// back up with it.
/// </summary>
public class UI_Main_Talking : UI_Behaviour
{
    private const float FoldOffset = 100f;
    private const float TweenTime = 0.35f;

    public static UiTalkenum Uitalkenum = UiTalkenum.world;

    private Vector2 mUnfoldPosition;

    protected override void OnInitWindow()
    {
        mUnfoldPosition = CacheTransform.anchoredPosition;
    }

    public void SetPositionHeightAfterTween(bool isBottomGroupClose)
    {
        InitWindow();
        Vector2 target = isBottomGroupClose ? mUnfoldPosition - new Vector2(0f, FoldOffset) : mUnfoldPosition;
        CacheTransform.DOAnchorPos(target, TweenTime);
    }
}
