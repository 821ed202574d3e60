using DG.Tweening;
using UnityEngine;

/// <summary>
/// Animates a guide finger while it is shown: it taps up and down over its spot, the spot given by
/// SetBoxGuideState for the next start when set. A team-placement finger (Finger_Move_Team), once
/// SetPositionId has named the slot to fill, instead shows the drag: it slides again and again
/// from the hero's icon up into the team scene above the hero list. Hidden, it rests on its spot.
/// </summary>
public class UI_Guide_TweenAnimation : MonoBehaviour
{
    private const float TapHeight = 20f;
    private const float TapTime = 0.4f;
    private const float SlideHeight = 300f;
    private const float SlideTime = 1f;

    public Guide_Type_Enum GuideType = Guide_Type_Enum.Finger__Click;

    private bool mHasBoxPosition;
    private Vector2 mBoxPosition;
    private Vector2 mRestPosition;
    private bool mIsPlaying;
    private int mPositionId = -1;

    void OnEnable()
    {
        StoryFingerAnimation();
    }

    void OnDisable()
    {
        if (!mIsPlaying)
            return;
        mIsPlaying = false;
        RectTransform rect = (RectTransform)transform;
        rect.DOKill();
        rect.anchoredPosition = mRestPosition;
    }

    public void SetBoxGuideState(Vector2 position)
    {
        mHasBoxPosition = true;
        mBoxPosition = position;
    }

    public void SetPositionId(int positionId)
    {
        mPositionId = positionId;
        StoryFingerAnimation();
    }

    /// <summary>
    /// Starts over from where the finger is now, so a caller that just moved it is kept.
    /// </summary>
    public void StoryFingerAnimation()
    {
        RectTransform rect = (RectTransform)transform;
        rect.DOKill();
        if (mHasBoxPosition)
        {
            mHasBoxPosition = false;
            rect.anchoredPosition = mBoxPosition;
        }
        mRestPosition = rect.anchoredPosition;
        mIsPlaying = true;
        if (GuideType == Guide_Type_Enum.Finger_Move_Team && mPositionId >= 0)
        {
            rect.DOAnchorPos(mRestPosition + new Vector2(0f, SlideHeight), SlideTime).SetLoops(-1, LoopType.Restart);
        }
        else
        {
            rect.DOAnchorPos(mRestPosition + new Vector2(0f, TapHeight), TapTime).SetLoops(-1, LoopType.Yoyo);
        }
    }

}
