/*
 * Name label that writes a fixed player name into its child TextMeshPro text on the first Update,
 * then each frame copies the camera's rotation so it faces the screen.
 */
using TMPro;
using UnityEngine;

public class PlayerHUD : MonoBehaviour
{
    private string m_PlayerName;
    private bool m_OverlaySet;
    private Camera m_Camera;

    public void Start()
    {
        m_Camera = Camera.main;
        m_PlayerName = "Player 0";
    }

    public void SetOverlay()
    {
        GetComponentInChildren<TextMeshProUGUI>().text = m_PlayerName;
    }

    private void Update()
    {
        // Runs once, after Start has set the name; m_OverlaySet then enables the per-frame facing.
        if (!m_OverlaySet && !string.IsNullOrEmpty(m_PlayerName))
        {
            SetOverlay();
            m_OverlaySet = true;
        }

        if(m_OverlaySet)
        {
            Vector3 diff = m_Camera.transform.position - transform.position;
            diff.x = diff.z = 0f;
            transform.LookAt(m_Camera.transform.position - diff);
            transform.rotation = m_Camera.transform.rotation;
        }
    }
}
