// Stand-in for Unity's Material: a blank placeholder that has only its name.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
