// Stand-in for the Unity engine's GameObject: components, activity and the place in the loaded scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives a new GameObject a plain
            // Transform.
            components.Add(new RectTransform().Attach(this));
            SceneManager.GetActiveScene().roots.Add(transform);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public RectTransform transform
        {
            get { return (RectTransform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public void SetActive(bool value)
        {
            // This stub sends no OnEnable or OnDisable, unlike Unity's SetActive.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            Component component = ((Component)System.Activator.CreateInstance(type)).Attach(this);
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(System.Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>The first active object of the loaded scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact name matches here, while Unity's Find also takes a slash-separated
            // path.
            return Engine.Objects(false).FirstOrDefault(g => g.name == name);
        }
    }
}
