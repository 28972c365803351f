// Stand-in for Unity's KeyCode: the keys the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        Tab = 9,
        Escape = 27,
        Space = 32,
        A = 97,
        C = 99,
        F = 102,
        P = 112,
        S = 115
    }
}
