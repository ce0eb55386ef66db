// Stand-in for the Unity engine's Collider2D: triggers come from the host.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
