// Stand-in for TextMeshPro's TextMeshProUGUI.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
