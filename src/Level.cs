/// <summary>
/// A level to play; its scenario chooses the phases GamemodeManager runs.
/// </summary>
public class Level
{
    public enum ScenarioType
    {
        Normal,
        PursuitRun,
        GoldRun,
        EscapeRun,
        Test
    }

    public ScenarioType scenario = ScenarioType.Normal;
}
