// Stand-in for the Unity engine's Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }

        public static float Sin(float f)
        {
            return (float)System.Math.Sin(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)System.Math.Ceiling(f);
        }

        public static float Clamp01(float value)
        {
            return System.Math.Clamp(value, 0, 1);
        }

        /// <summary>Goes from 0 up to length and back down as t rises.</summary>
        public static float PingPong(float t, float length)
        {
            float phase = t % (2 * length);
            return length - Abs(phase - length);
        }
    }
}
