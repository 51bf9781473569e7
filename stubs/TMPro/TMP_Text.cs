// Stand-in for TextMeshPro's TMP_Text: a component that holds a text, its face colour and font size.
// The host shows the texts of the active objects. Once destroyed, it throws when a text is set, as
// the stand-in's GameObject does when its transform is used.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text = "";
        public Color faceColor = new Color(1f, 1f, 1f, 1f);
        public float fontSize = 36f;

        public void SetText(string sourceText)
        {
            CheckAlive();
            text = sourceText;
        }
    }
}
