/// <summary>
/// State of the game that outlives a screen.
/// </summary>
public class CGameState
{
    public static CGameState g = new CGameState();
    public static bool DEBUG_MODE = false;

    public bool m_hintShown = false;
}
