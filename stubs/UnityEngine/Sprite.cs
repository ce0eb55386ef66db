// Stand-in for the Unity engine's Sprite: a blank placeholder known by its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
