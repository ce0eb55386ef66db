// Stand-in for Unity UI's Graphic: nothing is drawn; a cross-fade moves the canvas renderer's alpha, not the colour.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.Fade(alpha, duration);
        }
    }
}
