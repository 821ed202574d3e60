/*
 * Places a scroll-list entry at a given local position, names it by index and hands its data
 * object to the UI_Behaviour on the same object; Start adds UI_Common_DisableBtnWhenScroll only
 * when a Button is present.
 */
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;
using static DataBaseSpace.ParameterDate;

public class UI_Common_DynamicScrollItem : MonoBehaviour
{
    private int _index;
    public int Index
    {
        get
        {
            return _index;
        }
    }

    private object _object;

    public void SetData(int index, object obj, Vector3 position)
    {
        this._index = index;
        this._object = obj;
        transform.localPosition = position;
        // Indices below 10 get a leading zero, so index 7 becomes Scroll07 and 12 stays Scroll12.
        gameObject.name = "Scroll" + (_index >= 10 ? _index.ToString() : "0" + _index);
        GetComponent<UI_Behaviour>().OpenWindow(_object);
    }

    //只有滑动的时候才禁用按钮
    void Start()
    {
        if (GetComponent<Button>() != null)
        {
            this.GetOrAddComponent<UI_Common_DisableBtnWhenScroll>();
        }
    }
}
