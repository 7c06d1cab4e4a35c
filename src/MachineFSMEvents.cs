/// <summary>
/// Event names for the slot machine's state machine, each string equal to its constant's name. They
/// cover start-up and loading, the spin and stop cycle including a stop by the user, the received
/// result, and feature and bonus outcomes. They also cover three tiers of large wins, entering,
/// leaving and resuming free spins, and the experience rise. SHOW_RESULT_FINISHED and INIT_FINISHED
/// have the same strings as constants in LobbyFsmEvents and MusicControllFsmEvents.
/// </summary>
public class MachineFSMEvents
{
    public const string STARTED = "STARTED";
    public const string STARTED_IN_FREE_END = "STARTED_IN_FREE_END";
    public const string FINISHED = "FINISHED";
    public const string LOAD_FINISHED = "LOAD_FINISHED";
    public const string INIT_FINISHED = "INIT_FINISHED";
    public const string STOPPED_BY_USER = "STOPPED_BY_USER";
    public const string SHOW_LINES_FINISHED = "SHOW_LINES_FINISHED";
    public const string SET_TO_STOP = "SET_TO_STOP";
    public const string SET_TO_SPIN = "SET_TO_SPIN";
    public const string STOP_FINISHED = "STOP_FINISHED";
    public const string RESULT_RECEIVED = "RESULT_RECEIVED";
    public const string FEATURE_TRIGGERED = "FEATURE_TRIGGERED";
    public const string NO_FEATURE_TRIGGERED = "NO_FEATURE_TRIGGERED";
    public const string SHOW_FEATURE_FINISHED = "SHOW_FEATURE_FINISHED";
    public const string BONUS_GOT = "BONUS_GOT";
    public const string NO_BONUS_GOT = "NO_BONUS_GOT";
    public const string SHOW_BONUS_FINISHED = "SHOW_BONUS_FINISHED";
    public const string BIGWIN_GOT = "BIGWIN_GOT";
    public const string MEGAWIN_GOT = "MEGAWIN_GOT";
    public const string SUPER_MEGAWIN_GOT = "SUPER_MEGAWIN_GOT";
    public const string SHOW_RESULT_FINISHED = "SHOW_RESULT_FINISHED";
    public const string EXP_RISE_FINISHED = "EXP_RISE_FINISHED";
    public const string FREE_GOT = "FREE_GOT";
    public const string FREE_EXIT = "FREE_EXIT";
    public const string FREE_REMAINS_ON_START = "FREE_REMAINS_ON_START";
    public const string SPIN_STARTED = "SPIN_STARTED";
    public const string CHECK_FINISHED = "CHECK_FINISHED";
}
