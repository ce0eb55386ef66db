// Stand-in for the Unity engine's SpriteRenderer: nothing is drawn, the colour is kept.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}
