/*
 * Scroll item that draws one story section's map. OnInit caches the background image and the node
 * buttons under Grid_Button, numbering them by child order. OnChange reads the bound
 * StorySectionData, swaps the background and hands each of the first TotalBattlePoint buttons its
 * battle event id. OnRecycle passes recycling on to every button so they can release the guide
 * finger, and Guidesys_CompareNodeId lets the guide system find a node's button by its event id.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Story_MapItem :HMScrollItem
{
    /// <summary>
    /// 底图
    /// </summary>
    private UnityEngine.UI.Image image__story_map;

    private UI_Story_Map_ButtonController[] _mapBtnArrary;

    private DataBaseSpace.StorySectionData _storyData;

    protected override void OnInit()
    {
        image__story_map = transform.Find("image__story_map").GetComponent<Image>();
        // Inactive children are included so that buttons hidden by an earlier section are still
        // found. The index set here becomes the number label each button shows.
        _mapBtnArrary = transform.Find("Grid_Button").GetComponentsInChildren<UI_Story_Map_ButtonController>(true);
        for (int i = 0; i < _mapBtnArrary.Length; i++)
        {
            _mapBtnArrary[i].SetIndex(i);
        }

        // Camera_3DIcon is added only when no child of that name exists, so a repeated init does
        // not add a second one.
        if (transform.Find("Camera_3DIcon") == null)
        {
            SingletonGeneric<ResMan>.Instance.AddUI("Camera_3DIcon", transform);
        }
       
    }

    protected override void OnChange()
    {
        _storyData = (DataBaseSpace.StorySectionData)GetData();
        //更换底图
        image__story_map.overrideSprite = SingletonGeneric<LoaderManager>.Instance.LoadLoadingBG(_storyData.SectioInfo.Resource);
        int totalBattlePoint = _storyData.SectioInfo.TotalBattlePoint;
        //先禁用多余的节点
        for (int i = totalBattlePoint; i < _mapBtnArrary.Length; i++)
        {
            _mapBtnArrary[i].gameObject.SetActive(false);
        }
        //设置开启的数量
        for (int i = 0; i < totalBattlePoint; i++)
        {
            _mapBtnArrary[i].OpenWindow(_storyData.StoryId, _storyData.SectioInfo.BattleEventList[i]);
        }
    }

    public override void OnRecycle()
    {
        for (int i = 0, length = _mapBtnArrary.Length; i < length; i++)
        {
            _mapBtnArrary[i].OnRecycle();
        }
    }

    /// <summary>
    /// 查询某一个节点是否在界面上显示
    /// </summary>
    /// <param name="nodeId"></param>
    /// <returns></returns>
    public GameObject Guidesys_CompareNodeId(int nodeId)
    {
        // Only the first matching button is returned. When none matches, an error is logged and
        // null is returned.
        for (int i = 0; i < _mapBtnArrary.Length; i++)
        {
            if (_mapBtnArrary[i].StoryNodeId == nodeId)
            {
                return _mapBtnArrary[i].CacheGameObject;
            }
        }
        Logger.LogError(string.Format("NodeId--- {0} is NotExisit", nodeId));
        return null;
    }


}
