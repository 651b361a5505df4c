/// <summary>
/// Holds static state: an in-game outcome value, a scene name and two bool flags.
/// </summary>
public enum InGameState { None, LevelComplete, LevelFail }

public static class StaticVariables
{
    public static InGameState eGameState;
    public static string _SceneToLoad;
    public static bool sv_bisShownShare, sv_bisShownRate;
}
