// Stand-in for Unity UI's GridLayoutGroup: the frame loop runs its layout pass; the cells are not placed.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();

        protected RectTransform rectTransform
        {
            get { return transform; }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }
    }
}
