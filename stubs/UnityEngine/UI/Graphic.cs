// Stand-in for Unity UI's Graphic: nothing is drawn; a cross-fade sets the alpha at once.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            color.a = alpha;
        }
    }
}
