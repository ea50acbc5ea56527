// Stand-in for TextMesh Pro (TMPro): plain C# text holders; no rendering.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        public virtual string text { get; set; } = string.Empty;
    }
}
