/// <summary>
/// Holds the FINISHED event name as a constant string.
/// </summary>
public class GeneralFsmEvents
{
    public const string FINISHED = "FINISHED";
}
