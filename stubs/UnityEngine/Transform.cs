// Stand-in for the Unity engine's Transform: place, scale and rotation in a plain parent and child hierarchy.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Siblings().Remove(this);
                // localPosition is kept, so the world position moves, while Unity's parent setter
                // keeps the world position.
                parentTransform = value;
                Siblings().Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            // Only the positions are added here, while Unity also applies the parents' rotation
            // and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : Quaternion.Euler(parent.rotation.eulerAngles + localRotation.eulerAngles); }
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }

        internal List<Transform> Siblings()
        {
            return parentTransform == null ? SceneManager.GetActiveScene().roots : parentTransform.children;
        }
    }
}
