/*
 * Shows the mouse cursor on wake and writes a fixed player count every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugUIManager : MonoBehaviour
{
    public TextMeshProUGUI numbersOfPlayersText;

    void Awake()
    {
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        numbersOfPlayersText.text = $"Players in game: 1";
    }
}
