/*
 * Lets the player place farmland. F enters placing mode and shows a preview that follows
 * Utils.PlaceAtMouse. Pressing F again spawns the farmland prefab at that point, and Escape
 * cancels.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class FarmlandManager : MonoBehaviour
{
    [SerializeField] private GameObject farmland;
    [SerializeField] private GameObject farmland_model;
    private GameObject _farmlandModelCurrent;
    private Camera m_Camera;

    private bool _isPlacing;

    void Start()
    {
        m_Camera = Camera.main;
        _farmlandModelCurrent = Instantiate(farmland_model);
    }

    void Update()
    {

        // Visibility uses the state left by the previous frame, so the preview hides one frame
        // after placing or cancelling.
        _farmlandModelCurrent.SetActive(_isPlacing);
        if (!_isPlacing)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                _isPlacing = true;
            }
        }
        else
        {
            
            if (Input.GetKeyDown(KeyCode.F))
            {
                Instantiate(farmland).transform.position = Utils.PlaceAtMouse(); 
                _isPlacing = false;
                return;
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                _isPlacing = false;
            }
            
            _farmlandModelCurrent.transform.position = Utils.PlaceAtMouse();

        }
    }
}
