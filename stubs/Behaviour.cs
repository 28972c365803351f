// Stand-in for Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set => isEnabled = value;
        }
    }
}
