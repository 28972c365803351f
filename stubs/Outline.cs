// Stand-in for Quick Outline's Outline: there is no picture; `look` shows "outline on" while it is enabled.
using UnityEngine;

public class Outline : MonoBehaviour
{
}
