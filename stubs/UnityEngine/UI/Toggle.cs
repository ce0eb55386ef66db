// Stand-in for Unity UI's Toggle.
namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public bool isOn { get; set; }
    }
}
