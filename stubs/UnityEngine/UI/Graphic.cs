// Stand-in for the game engine (UnityEngine.UI): Graphic, the base of every drawn UI element, and the
// vertex list that it fills. Nothing is drawn: a graphic keeps its values, and marking its vertices
// dirty builds its mesh again at once.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public class Graphic : UIBehaviour
    {
        [SerializeField] Color graphicColor = Color.white;
        [SerializeField] bool isRaycastTarget = true;

        public Color color { get { return graphicColor; } set { graphicColor = value; } }

        /// <summary>Whether touches over this graphic's rect reach it.</summary>
        public bool raycastTarget { get { return isRaycastTarget; } set { isRaycastTarget = value; } }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        protected bool useLegacyMeshGeneration { get; set; } = true;

        public void SetVerticesDirty() { OnPopulateMesh(new VertexHelper()); }

        /// <summary>Fills the mesh: one quad over the rect in the graphic's color.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = (object)rectTransform != null ? rectTransform.rect : new Rect(0f, 0f, 0f, 0f);
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    /// <summary>The vertices (position, color, uv) and triangles of a graphic's mesh.</summary>
    public class VertexHelper
    {
        readonly List<Vector3> positions = new List<Vector3>();
        readonly List<Color32> colors = new List<Color32>();
        readonly List<Vector2> uvs = new List<Vector2>();
        readonly List<int> indices = new List<int>();

        public void Clear()
        {
            positions.Clear();
            colors.Clear();
            uvs.Clear();
            indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            positions.Add(position);
            colors.Add(color);
            uvs.Add(uv0);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            indices.Add(idx0);
            indices.Add(idx1);
            indices.Add(idx2);
        }
    }
}
