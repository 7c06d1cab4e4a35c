/// <summary>
/// How big a win is against the bet; the thresholds are the ratios in ShowWinView.
/// </summary>
public enum WinAmountType
{
    General,
    Big,
    Mega,
    SuperMega
}
