// Stand-in for Unity's Renderer: there is no picture; it holds its material and is visible while active.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material sharedMaterial;

        public Material material
        {
            get => sharedMaterial;
            set => sharedMaterial = value;
        }

        public bool isVisible => gameObject.activeInHierarchy;
    }
}
