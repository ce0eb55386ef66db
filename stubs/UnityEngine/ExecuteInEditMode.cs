// Stand-in for the Unity engine's ExecuteInEditMode: there is no editor, so it does nothing.
namespace UnityEngine
{
    public class ExecuteInEditMode : System.Attribute
    {
    }
}
