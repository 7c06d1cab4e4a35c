/// <summary>
/// Which symbols of a reel spec a fake symbol is drawn from.
/// </summary>
public enum SymbolFilter
{
    All,
    Big,
    Small
}
