// Stand-in for TextMesh Pro (TMPro): a uGUI text that holds its text; nothing is drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
