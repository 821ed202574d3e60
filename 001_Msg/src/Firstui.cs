/*
 * On start, hands the assigned rich text view a markup string of two labels, a line break and two
 * images, then logs the data string of whatever it reports as clicked.
 */
using UnityEngine;

public class Firstui : MonoBehaviour {

    public Lui.LRichText rtfView;

    // Use this for initialization
    void Start()
    {
        rtfView.parseRichDefaultString("<lab txt=\"hello world!! 测试文本内容\"/><newline /><img path=ai_1/><img path=biexiao_1/><lab txt=\"The article comes from the point of the examination\" color=#ff0000/>");
        rtfView.onClickHandler = delegate(string data)
        {
            Debug.Log("data " + data);
        };

    }
}
