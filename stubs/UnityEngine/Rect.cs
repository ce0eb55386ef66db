// Stand-in for the Unity engine's Rect, with the size only.
namespace UnityEngine
{
    public struct Rect
    {
        public float width, height;
    }
}
