// Stand-in for the game engine (UnityEngine.UI): the layout components. They keep their settings;
// with no renderer there are no text or layout measures, so they move and size nothing themselves.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GridLayoutGroup : UIBehaviour
    {
        [SerializeField] Vector2 gridSpacing;

        /// <summary>The gap between neighbouring cells.</summary>
        public Vector2 spacing { get { return gridSpacing; } set { gridSpacing = value; } }
    }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField] bool elementIgnoreLayout;

        /// <summary>Whether the layout group of the parent leaves this element where it is.</summary>
        public bool ignoreLayout { get { return elementIgnoreLayout; } set { elementIgnoreLayout = value; } }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        [SerializeField] FitMode fitterHorizontalFit;

        public FitMode horizontalFit { get { return fitterHorizontalFit; } set { fitterHorizontalFit = value; } }

        public enum FitMode
        {
            PreferredSize = 2,
        }
    }
}
