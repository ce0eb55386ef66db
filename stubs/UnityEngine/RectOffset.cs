// Stand-in for the Unity engine's RectOffset.
namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right, top, bottom;
    }
}
