/// <summary>
/// Event names for the collect-bonus flow: time left or not, countdown finished, a successful
/// collect and a speed-up. Each value equals its constant's name.
/// </summary>
public class CollectBonusFsmEvents
{
    public const string TIME_LEFT = "TIME_LEFT";
    public const string NO_TIME_LEFT = "NO_TIME_LEFT";
    public const string COUNT_DOWN_FINISHED = "COUNT_DOWN_FINISHED";
    public const string COLLECT_SUCCEED = "COLLECT_SUCCEED";
    public const string SPEED_UP_GOT = "SPEED_UP_GOT";
}
