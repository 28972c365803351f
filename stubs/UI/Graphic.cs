// Stand-in for Unity UI's Graphic: the coloured base of the TextMeshPro texts.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        [SerializeField] private Color tint = Color.white;

        public Color color
        {
            get => tint;
            set => tint = value;
        }
    }
}
