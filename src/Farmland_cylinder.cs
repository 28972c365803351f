/*
 * Swaps its renderer between dry and wet dirt materials. The renderer is cached in Awake so that
 * Farmland can call these methods from its Start.
 */
using UnityEngine;

public class Farmland_cylinder : MonoBehaviour
{
    private Renderer m_renderer;
    [SerializeField] private Material dryDirtMaterial;
    [SerializeField] private Material wetDirtMaterial;
    private void Awake()
    {
        m_renderer = GetComponent<Renderer>();
    }

    public void Water()
    {
        m_renderer.material = wetDirtMaterial;
    }
    public void Dry()
    {
        m_renderer.material = dryDirtMaterial;
    }
}
