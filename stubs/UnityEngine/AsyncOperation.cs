// Stand-in for the Unity engine's AsyncOperation: done when the scene has loaded.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
