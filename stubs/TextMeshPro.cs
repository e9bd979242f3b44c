// Stand-in for TextMeshPro, which comes with Unity: the text and its size only.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text = "";

        public float preferredWidth
        {
            // Fixed guess here; real TextMeshPro measures glyphs.
            get { return 0.5f * text.Length; }
        }

        public float preferredHeight
        {
            get { return 1; }
        }
    }
}
