// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        /// <summary>A colour of any hue, saturation and value.</summary>
        public static Color ColorHSV()
        {
            return new Color((float)generator.NextDouble(), (float)generator.NextDouble(), (float)generator.NextDouble());
        }
    }
}
