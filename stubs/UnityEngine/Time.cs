// Stand-in for the Unity engine's Time: frames of 1/60 s, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static double now;

        public static float deltaTime { get; private set; }

        public static float time
        {
            get { return (float)now; }
        }

        internal static void Advance()
        {
            deltaTime = timeScale / 60f;
            now += deltaTime;
        }
    }
}
