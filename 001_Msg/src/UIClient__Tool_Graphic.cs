/*
 * Draws a six-axis stat chart as a filled polygon in place of a normal Image. Awake finds seven
 * marker children for each stat plus a centre marker, and stores each marker's local position,
 * giving every stat a table of seven possible corner positions. SetUpdateShow turns six 1-based
 * levels into one position per stat, puts them with the centre into a seven-slot buffer, and marks
 * the mesh dirty. OnPopulateMesh then builds a triangle fan around the centre from that buffer.
 * Until the first SetUpdateShow call, the component renders as an ordinary Image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIClient__Tool_Graphic : Image
{
    /// <summary>
    /// Number of slots in _currentList: six stat corners plus the centre. It is also the number of
    /// marker levels per stat.
    /// </summary>
    private const int VERTEX_SIZE = 7;

    #region PointValue
    //生命价 
    public RectTransform _point1;
    public RectTransform _point1_1;
    public RectTransform _point1_2;
    public RectTransform _point1_3;
    public RectTransform _point1_4;
    public RectTransform _point1_5;
    public RectTransform _point1_6;
    //攻击价
    public RectTransform _point2;
    public RectTransform _point2_1;
    public RectTransform _point2_2;
    public RectTransform _point2_3;
    public RectTransform _point2_4;
    public RectTransform _point2_5;
    public RectTransform _point2_6;
    //物防价
    public RectTransform _point3;
    public RectTransform _point3_1;
    public RectTransform _point3_2;
    public RectTransform _point3_3;
    public RectTransform _point3_4;
    public RectTransform _point3_5;
    public RectTransform _point3_6;
    //术防价
    public RectTransform _point4;
    public RectTransform _point4_1;
    public RectTransform _point4_2;
    public RectTransform _point4_3;
    public RectTransform _point4_4;
    public RectTransform _point4_5;
    public RectTransform _point4_6;
    //术攻价
    public RectTransform _point5;
    public RectTransform _point5_1;
    public RectTransform _point5_2;
    public RectTransform _point5_3;
    public RectTransform _point5_4;
    public RectTransform _point5_5;
    public RectTransform _point5_6;
    //速度
    public RectTransform _point6;
    public RectTransform _point6_1;
    public RectTransform _point6_2;
    public RectTransform _point6_3;
    public RectTransform _point6_4;
    public RectTransform _point6_5;
    public RectTransform _point6_6;

    /// <summary>
    /// Centre marker; its position is the shared hub vertex of every triangle.
    /// </summary>
    public RectTransform _point7;
    #endregion
    #region PropertyList
    /// <summary>
    /// Each list holds the seven marker positions for one stat, in child-name order __1 to __7. A
    /// level value n selects entry n-1.
    /// </summary>
    private List<Vector3> _HpPropertyList = new List<Vector3>();
    private List<Vector3> _AtkPropertyList = new List<Vector3>();
    private List<Vector3> _DEFPropertyList = new List<Vector3>();
    private List<Vector3> _MatkPropertyList = new List<Vector3>();
    private List<Vector3> _MdefPropertyList = new List<Vector3>();
    private List<Vector3> _SpeedPropertyList = new List<Vector3>();

    /// <summary>
    /// Mesh source that OnPopulateMesh reads. Slots 0-5 hold the chosen stat corners in Hp, Atk,
    /// Def, Matk, Mdef, Speed order, and slot 6 holds the centre.
    /// </summary>
    private List<Vector3> _currentList = new List<Vector3>();

    #endregion

    /// <summary>
    /// Becomes true on the first accepted SetUpdateShow call and is never reset, so from then on
    /// the polygon always replaces the Image quad.
    /// </summary>
    private bool SetVaule;

    protected override void Awake()
    {
        base.Awake();

        // transform.Find with a plain name only searches direct children, so each marker's
        // localPosition is in this graphic's own local space, the same space the mesh vertices
        // use. A missing child makes GetComponent throw here.
        _point1 = this.transform.Find("Hp__1").GetComponent<RectTransform>();
        _point1_1 = this.transform.Find("Hp__2").GetComponent<RectTransform>();
        _point1_2 = this.transform.Find("Hp__3").GetComponent<RectTransform>();
        _point1_3 = this.transform.Find("Hp__4").GetComponent<RectTransform>();
        _point1_4 = this.transform.Find("Hp__5").GetComponent<RectTransform>();
        _point1_5 = this.transform.Find("Hp__6").GetComponent<RectTransform>();
        _point1_6 = this.transform.Find("Hp__7").GetComponent<RectTransform>();
        _point2 = this.transform.Find("Atk__1").GetComponent<RectTransform>();
        _point2_1 = this.transform.Find("Atk__2").GetComponent<RectTransform>();
        _point2_2 = this.transform.Find("Atk__3").GetComponent<RectTransform>();
        _point2_3 = this.transform.Find("Atk__4").GetComponent<RectTransform>();
        _point2_4 = this.transform.Find("Atk__5").GetComponent<RectTransform>();
        _point2_5 = this.transform.Find("Atk__6").GetComponent<RectTransform>();
        _point2_6 = this.transform.Find("Atk__7").GetComponent<RectTransform>();
        _point3 = this.transform.Find("Def__1").GetComponent<RectTransform>();
        _point3_1 = this.transform.Find("Def__2").GetComponent<RectTransform>();
        _point3_2 = this.transform.Find("Def__3").GetComponent<RectTransform>();
        _point3_3 = this.transform.Find("Def__4").GetComponent<RectTransform>();
        _point3_4 = this.transform.Find("Def__5").GetComponent<RectTransform>();
        _point3_5 = this.transform.Find("Def__6").GetComponent<RectTransform>();
        _point3_6 = this.transform.Find("Def__7").GetComponent<RectTransform>();
        _point4 = this.transform.Find("Mdef__1").GetComponent<RectTransform>();
        _point4_1 = this.transform.Find("Mdef__2").GetComponent<RectTransform>();
        _point4_2 = this.transform.Find("Mdef__3").GetComponent<RectTransform>();
        _point4_3 = this.transform.Find("Mdef__4").GetComponent<RectTransform>();
        _point4_4 = this.transform.Find("Mdef__5").GetComponent<RectTransform>();
        _point4_5 = this.transform.Find("Mdef__6").GetComponent<RectTransform>();
        _point4_6 = this.transform.Find("Mdef__7").GetComponent<RectTransform>();
        _point5 = this.transform.Find("Matk__1").GetComponent<RectTransform>();
        _point5_1 = this.transform.Find("Matk__2").GetComponent<RectTransform>();
        _point5_2 = this.transform.Find("Matk__3").GetComponent<RectTransform>();
        _point5_3 = this.transform.Find("Matk__4").GetComponent<RectTransform>();
        _point5_4 = this.transform.Find("Matk__5").GetComponent<RectTransform>();
        _point5_5 = this.transform.Find("Matk__6").GetComponent<RectTransform>();
        _point5_6 = this.transform.Find("Matk__7").GetComponent<RectTransform>();
        _point6 = this.transform.Find("Speed__1").GetComponent<RectTransform>();
        _point6_1 = this.transform.Find("Speed__2").GetComponent<RectTransform>();
        _point6_2 = this.transform.Find("Speed__3").GetComponent<RectTransform>();
        _point6_3 = this.transform.Find("Speed__4").GetComponent<RectTransform>();
        _point6_4 = this.transform.Find("Speed__5").GetComponent<RectTransform>();
        _point6_5 = this.transform.Find("Speed__6").GetComponent<RectTransform>();
        _point6_6 = this.transform.Find("Speed__7").GetComponent<RectTransform>();

        _point7 = this.transform.Find("MiddleCenter").GetComponent<RectTransform>();

        // Pre-fills all seven slots so SetUpdateShow can assign by index; a list with no entries
        // would throw on _currentList[0] =.
        for (int i = 0; i < VERTEX_SIZE; ++i)
            _currentList.Add(Vector3.zero);

        // The positions are copied once here, so moving the markers later does not change the
        // chart.
        _HpPropertyList.Add(_point1.localPosition);
        _HpPropertyList.Add(_point1_1.localPosition);
        _HpPropertyList.Add(_point1_2.localPosition);
        _HpPropertyList.Add(_point1_3.localPosition);
        _HpPropertyList.Add(_point1_4.localPosition);
        _HpPropertyList.Add(_point1_5.localPosition);
        _HpPropertyList.Add(_point1_6.localPosition);

        _AtkPropertyList.Add(_point2.localPosition);
        _AtkPropertyList.Add(_point2_1.localPosition);
        _AtkPropertyList.Add(_point2_2.localPosition);
        _AtkPropertyList.Add(_point2_3.localPosition);
        _AtkPropertyList.Add(_point2_4.localPosition);
        _AtkPropertyList.Add(_point2_5.localPosition);
        _AtkPropertyList.Add(_point2_6.localPosition);

        _DEFPropertyList.Add(_point3.localPosition);
        _DEFPropertyList.Add(_point3_1.localPosition);
        _DEFPropertyList.Add(_point3_2.localPosition);
        _DEFPropertyList.Add(_point3_3.localPosition);
        _DEFPropertyList.Add(_point3_4.localPosition);
        _DEFPropertyList.Add(_point3_5.localPosition);
        _DEFPropertyList.Add(_point3_6.localPosition);

        // The Matk table is filled from the _point5 markers and the Mdef table from the _point4
        // markers, which match the Matk__ and Mdef__ children found above.
        _MatkPropertyList.Add(_point5.localPosition);
        _MatkPropertyList.Add(_point5_1.localPosition);
        _MatkPropertyList.Add(_point5_2.localPosition);
        _MatkPropertyList.Add(_point5_3.localPosition);
        _MatkPropertyList.Add(_point5_4.localPosition);
        _MatkPropertyList.Add(_point5_5.localPosition);
        _MatkPropertyList.Add(_point5_6.localPosition);

        _MdefPropertyList.Add(_point4.localPosition);
        _MdefPropertyList.Add(_point4_1.localPosition);
        _MdefPropertyList.Add(_point4_2.localPosition);
        _MdefPropertyList.Add(_point4_3.localPosition);
        _MdefPropertyList.Add(_point4_4.localPosition);
        _MdefPropertyList.Add(_point4_5.localPosition);
        _MdefPropertyList.Add(_point4_6.localPosition);

        _SpeedPropertyList.Add(_point6.localPosition);
        _SpeedPropertyList.Add(_point6_1.localPosition);
        _SpeedPropertyList.Add(_point6_2.localPosition);
        _SpeedPropertyList.Add(_point6_3.localPosition);
        _SpeedPropertyList.Add(_point6_4.localPosition);
        _SpeedPropertyList.Add(_point6_5.localPosition);
        _SpeedPropertyList.Add(_point6_6.localPosition);

    }

    /// <summary>
    /// 根据属性加成程度，设置需要现实的坐标
    /// </summary>
    /// <param name="propertyList">属性加成列表</param>
    public void SetUpdateShow(List<int> propertyList)
    {
        // Fewer than six levels leaves the current drawing untouched. Entries past the sixth are
        // ignored.
        if (propertyList.Count < 6)
        {
            return;
        }
        //加载UI显示
        _currentList[0] = _HpPropertyList[propertyList[0] - 1];

        _currentList[1] = _AtkPropertyList[propertyList[1] - 1];

        _currentList[2] = _DEFPropertyList[propertyList[2] - 1];

        _currentList[3] = _MatkPropertyList[propertyList[3] - 1];

        _currentList[4] = _MdefPropertyList[propertyList[4] - 1];

        _currentList[5] = _SpeedPropertyList[propertyList[5] - 1];

        // The centre is re-read on every call, but from the stored _point7 localPosition, not a
        // cached copy.
        _currentList[6] = _point7.localPosition;
        SetVaule = true;
        // Asks the UI system to rebuild the mesh, which calls OnPopulateMesh with the new slots.
        SetVerticesDirty();


    }
    protected override void OnPopulateMesh(VertexHelper vh)
    {
       
        // Until SetUpdateShow has run, the component draws as a plain Image.
        if (!SetVaule)
        {
            base.OnPopulateMesh(vh);
            return;
        }
        // One fixed translucent color (alpha 0.75) for every vertex, so the polygon is a flat
        // fill.
        Color32 col = new Color(36f / 255, 1, 242f / 255, 0.75f);
        // Drops the quad the base Image would have produced, so only the polygon is drawn.
        vh.Clear();
        // Each vertex gets a fixed UV regardless of where its position lands.
        vh.AddVert(_currentList[0], col, new Vector2(0, 1));
        vh.AddVert(_currentList[1], col, new Vector2(0, 0.65f));
        vh.AddVert(_currentList[2], col, new Vector2(0.25f, 0));
        vh.AddVert(_currentList[3], col, new Vector2(0.75f, 0));
        vh.AddVert(_currentList[4], col, new Vector2(1, 0.65f));
        vh.AddVert(_currentList[5], col, new Vector2(0, 0));

        vh.AddVert(_currentList[6], col, new Vector2(0, 0));

        // The fan goes around the centre (vertex 6) in the order 0, 1, 2, 5, 4, 3, back to 0. So
        // Speed (slot 5) sits between Def and Mdef, and Matk (slot 3) closes the ring next to Hp.
        // The marker layout has to follow that ring, or the edges cross.
        vh.AddTriangle(0, 6, 1);
        vh.AddTriangle(1, 6, 2);
        vh.AddTriangle(2, 6, 5);
        vh.AddTriangle(5, 6, 4);
        vh.AddTriangle(4, 6, 3);
        vh.AddTriangle(3, 6, 0);
    }
}
