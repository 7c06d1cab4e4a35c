/// <summary>
/// Event names for the music controller state machine; each value equals its constant's name.
/// </summary>
public class MusicControllFsmEvents
{
    public const string PLAY_STARTED = "PLAY_STARTED";
    public const string INIT_FINISHED = "INIT_FINISHED";
    public const string STOPPED = "STOPPED";
}
