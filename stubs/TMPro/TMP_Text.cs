// Stand-in for TextMeshPro's TMP_Text: a text with its colour and font style; `look` shows it.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        [SerializeField] private string content;
        [SerializeField] private FontStyles style;

        public string text
        {
            get => content;
            set => content = value;
        }

        public FontStyles fontStyle
        {
            get => style;
            set => style = value;
        }
    }
}
