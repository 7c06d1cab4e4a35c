/// <summary>
/// Login-state event names for the Facebook view's state machine; each value equals its constant's
/// name.
/// </summary>
public class FacebookViewFsmEvents
{
    public const string NOT_LOGGED = "NOT_LOGGED";
    public const string LOGGED = "LOGGED";
    public const string LOGGED_OUT = "LOGGED_OUT";
    public const string LOGGED_IN = "LOGGED_IN";
}
