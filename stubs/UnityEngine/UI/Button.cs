// Stand-in for Unity UI's Button: its clicks come from the host.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}
