/// <summary>
/// Event names for the lobby state machine, covering show, animation, hide, result and
/// collect-check steps. Each value equals its constant's name.
/// </summary>
public class LobbyFsmEvents
{
    public const string SHOW_STARTED = "SHOW_STARTED";
    public const string ANIMATION_FINISHED = "ANIMATION_FINISHED";
    public const string HIDE_FINISHED = "HIDE_FINISHED";
    public const string SHOW_RESULT_FINISHED = "SHOW_RESULT_FINISHED";
    public const string RESULT_SET = "RESULT_SET";
    public const string CHECK_COLLECT = "CHECK_COLLECT";
}
