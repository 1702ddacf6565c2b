using UnityEngine;

/// <summary>
/// Sits beside LevelEditorScript on the editor object and joins it to the game: it holds the level
/// XML and hands it to the level screen, which rebuilds the level from it.
/// </summary>
public class CEditorBridge : MonoBehaviour
{
    public string m_text = string.Empty;
    // Whether the XML window is shown.
    public bool m_show = false;
    // True: the level is laid out for editing; false: it plays.
    public bool m_staticDecode = true;

    public void applyButton()
    {
        (CGameScreen.g as CLevelScreen).loadLevel(m_text, m_staticDecode);
    }
}
