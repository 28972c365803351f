/*
 * Helpers shared by the scripts: drawing a bounding box in the scene view, and the terrain point under
 * the mouse.
 */
using UnityEngine;

public static class Utils
{
    public static void DrawBounds(Bounds bounds, float duration)
    {
        // Corner i takes max on x, y and z where bits 1, 2 and 4 of i are set; each edge joins two
        // corners that differ in one bit.
        for (int corner = 0; corner < 8; corner++)
        {
            for (int axis = 1; axis < 8; axis <<= 1)
            {
                if ((corner & axis) == 0)
                {
                    Debug.DrawLine(Corner(bounds, corner), Corner(bounds, corner | axis), Color.white, duration);
                }
            }
        }
    }

    public static Vector3 PlaceAtMouse()
    {
        int terrainMask = LayerMask.GetMask("Terrain");
        foreach (RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition)))
        {
            if (((1 << hit.collider.gameObject.layer) & terrainMask) != 0)
            {
                return hit.point;
            }
        }
        return Vector3.zero;
    }

    private static Vector3 Corner(Bounds bounds, int corner)
    {
        return new Vector3((corner & 1) == 0 ? bounds.min.x : bounds.max.x,
            (corner & 2) == 0 ? bounds.min.y : bounds.max.y,
            (corner & 4) == 0 ? bounds.min.z : bounds.max.z);
    }
}
