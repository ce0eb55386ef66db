// Part of the Unity engine stand-in: a running coroutine.
using System.Collections;

namespace UnityEngine
{
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public double until;
        public bool done;
    }
}
