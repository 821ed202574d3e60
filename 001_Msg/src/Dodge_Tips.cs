/*
 * Dodge popup that takes its text from language key BuffWord1001 and, one frame after Start, rises
 * and pulses in scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dodge_Tips : MonoBehaviour
{
    private Text text__dodge;
    
    void Start()
    {
        text__dodge = transform.Find("text__dodge").GetComponent<Text>();
        text__dodge.text = ResMan.Instance.LoadCSV_Language("BuffWord1001", false);
        play();
    }

    private void play()
    {
        DelayHelper.NextFrameDo(delegate
        {
            // This uses world position, so the 50-unit rise is in world units.
            Vector3 initPos = transform.position;
            Vector3 destPos = new Vector3(initPos.x, initPos.y + 50, initPos.z);

            TweenHelper.MoveTo(gameObject, destPos, 0.8f);

            // Scales to 1.5 and back to 1, each over 0.4; the second call passes 0.4 as its last
            // argument where the first passes 0.
            TweenHelper.ScaleTo(gameObject, new Vector3(1.5f, 1.5f, 1.5f), 0.4f, 0f);
            TweenHelper.ScaleTo(gameObject, Vector3.one, 0.4f, 0.4f);
        });
    }
}
