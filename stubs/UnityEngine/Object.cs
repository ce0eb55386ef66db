// Stand-in for the Unity engine's UnityEngine.Object: a name, and the calls that make, destroy and find objects.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>A copy named "X(Clone)" at the scene's root, with copies of the original's components.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            foreach (Component component in original.components.Skip(1))
            {
                clone.components.Add(component.CopyTo(clone));
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>The object goes at the end of the frame once t seconds of scaled time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy((GameObject)obj, t);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.Objects(false).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }
}
