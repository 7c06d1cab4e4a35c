namespace ColossalBetResultParseExtension
{
    /// <summary>
    /// Helpers for reading a Colossal bet result, whose extra board counts its reels from 0.
    /// </summary>
    public static class ColossalResultExtension
    {
        /// <summary>
        /// The position on the whole board, where the extra reels follow the main ones. Example:
        /// with 5 main reels, extra reel 2 is reel 7.
        /// </summary>
        public static SymbolPos ToExtraSymbolPos(this SymbolPos pos, int mainReelCount)
        {
            return new SymbolPos(pos.Reel + mainReelCount, pos.Index);
        }
    }
}
