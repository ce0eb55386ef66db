// Stand-in for the Unity engine's CanvasRenderer: the alpha that a Graphic's cross-fade moves, apart from its colour.
namespace UnityEngine
{
    public class CanvasRenderer
    {
        float from = 1, to = 1, start, duration;

        public float GetAlpha()
        {
            return duration > 0 ? from + (to - from) * Mathf.Clamp01((Time.time - start) / duration) : to;
        }

        internal void Fade(float alpha, float seconds)
        {
            from = GetAlpha();
            to = alpha;
            start = Time.time;
            duration = seconds;
        }

        public override string ToString()
        {
            return "alpha " + GetAlpha();
        }
    }
}
