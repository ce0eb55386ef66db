// Stand-in for the Unity engine's AudioSource: playing is printed.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            System.Console.WriteLine("Play sound " + name);
        }
    }
}
