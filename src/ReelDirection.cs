/// <summary>
/// Reel spin directions expressed as signs: UP is -1 and DOWN is 1.
/// </summary>
public class ReelDirection
{
    public const int UP = -1;
    public const int DOWN = 1;
}
