// Stand-in for the Unity engine's Camera: the scene's camera maps screen pixels to world units linearly.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x / 100, position.y / 100, position.z);
        }
    }
}
