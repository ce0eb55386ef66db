// Stand-in for ScrollSnapBase of the Unity UI Extensions: the page that the stone shop's scroll view shows.
namespace UnityEngine.UI.Extensions
{
    public class ScrollSnapBase : MonoBehaviour
    {
        public static int currentPage;
    }
}
