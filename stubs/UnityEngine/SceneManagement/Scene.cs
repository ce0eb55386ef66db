// Stand-in for the Unity engine's Scene: a name and the objects at its root.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<Transform> roots = new List<Transform>();
    }
}
