// Stand-in for the Unity engine's AddComponentMenu: there is no editor, so it does nothing.
namespace UnityEngine
{
    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName, int order)
        {
        }
    }
}
