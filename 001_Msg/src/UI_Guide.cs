using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The guide's pointer with its tip bubbles. The bubbles are the children named by their position
/// number (0, 1, ...), each with a text__tips; a guide step shows one of them with its text.
/// </summary>
public class UI_Guide : UI_Behaviour
{
    /// <summary>
    /// Shows the bubble at textPos with the text, the others hidden.
    /// </summary>
    public void UpdateShow(int textPos, string textValue)
    {
        HideTips();
        Transform tip = transform.Find(textPos.ToString());
        if (tip != null)
        {
            tip.gameObject.SetActive(true);
            tip.Find("text__tips").GetComponent<Text>().text = textValue;
        }
    }

    /// <summary>
    /// Readies the pointer for a new step: bubbles hidden, the finger animation started over.
    /// </summary>
    public void Refresh()
    {
        HideTips();
        UI_Guide_TweenAnimation tween = GetComponent<UI_Guide_TweenAnimation>();
        if (tween != null)
        {
            tween.StoryFingerAnimation();
        }
    }

    private void HideTips()
    {
        int position;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (int.TryParse(child.name, out position))
            {
                child.gameObject.SetActive(false);
            }
        }
    }
}
