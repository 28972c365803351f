// Stand-in for TextMeshPro's FontStyles.
namespace TMPro
{
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1
    }
}
