// Stand-in for Unity UI's Image: a fill amount and a sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public float fillAmount { get; set; } = 1;
        public Sprite sprite;
    }
}
