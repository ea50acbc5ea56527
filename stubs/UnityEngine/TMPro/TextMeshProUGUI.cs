// Stand-in for TextMesh Pro (TMPro): plain C# text holders; no rendering.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
