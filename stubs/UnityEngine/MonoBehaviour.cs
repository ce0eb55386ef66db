// Stand-in for the Unity engine's MonoBehaviour: the base of every script, with its coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopRoutines(r => r.body == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopRoutines(r => r.owner == this);
        }

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
