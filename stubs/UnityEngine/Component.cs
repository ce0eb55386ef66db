// Stand-in for the Unity engine's Component: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        /// <summary>
        /// This stub types the property as RectTransform, where Unity types Component.transform as
        /// plain Transform.
        /// </summary>
        public RectTransform transform
        {
            get { return gameObject.transform; }
        }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Attach(GameObject owner)
        {
            gameObject = owner;
            return this;
        }

        internal Component CopyTo(GameObject owner)
        {
            return ((Component)MemberwiseClone()).Attach(owner);
        }
    }
}
